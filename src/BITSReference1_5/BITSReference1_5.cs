/*
 * Declares managed views of the Windows Background Intelligent Transfer Service job COM
 * interfaces, with the structs and enums their methods pass. A caller adds files to a job, sets
 * its priority, notification and retry options, and resumes it. It then polls GetState and
 * GetProgress and ends the job with Complete or Cancel. The job interfaces form one chain from
 * IBackgroundCopyJob to IBackgroundCopyJob5, so a job cast to the newest one still exposes every
 * earlier method. Enum values and struct layouts cross the COM boundary as they are, so they must
 * keep their native numbers and sizes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BITSReference1_5
{
	[ComImport]
	[Guid("37668D37-507E-4160-9316-26306D150B12")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyJob
	{
		/// <summary>
		/// Both strings are marshalled as null-terminated UTF-16 pointers: RemoteUrl is the source
		/// and LocalName the destination path.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFile([In] [MarshalAs(UnmanagedType.LPWStr)] string RemoteUrl, [In] [MarshalAs(UnmanagedType.LPWStr)] string LocalName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Resume();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Cancel();

		/// <summary>
		/// In BITS, downloaded files become usable only after Complete moves the job from
		/// TRANSFERRED to ACKNOWLEDGED.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Complete();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetProgress(out _BG_JOB_PROGRESS pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetState(out BG_JOB_STATE pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetError([MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyError ppError);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPriority([In] BG_JOB_PRIORITY Val);

		/// <summary>
		/// Val is a bitmask: notification flags are combined with bitwise OR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNotifyFlags([In] uint Val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNotifyInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object Val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMinimumRetryDelay([In] uint Seconds);
	}

	/// <summary>
	/// Two 8-byte counters followed by two 4-byte counters give a 24-byte block with no padding
	/// under Pack 8. Example: 512 of 2048 bytes transferred is 25 percent.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	[TypeIdentifier("EA9319EA-C628-480F-8331-768FAC397E4E", "BITSReference1_5._BG_JOB_PROGRESS")]
	public struct _BG_JOB_PROGRESS
	{
		public ulong BytesTotal;

		public ulong BytesTransferred;

		public uint FilesTotal;

		public uint FilesTransferred;
	}

	/// <summary>
	/// No members are declared, so the result of GetError can only be checked for null or held as a
	/// reference.
	/// </summary>
	[ComImport]
	[Guid("19C613A0-FCB8-4F28-81AE-897C3D078F81")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyError
	{
	}

	[TypeIdentifier("EA9319EA-C628-480F-8331-768FAC397E4E", "BITSReference1_5.BG_JOB_STATE")]
	public enum BG_JOB_STATE
	{
		/// <summary>
		/// The numbers match the native job states and are read straight from GetState, so they
		/// must not be renumbered.
		/// </summary>
		BG_JOB_STATE_QUEUED = 0,
		BG_JOB_STATE_CONNECTING = 1,
		BG_JOB_STATE_TRANSFERRING = 2,
		BG_JOB_STATE_SUSPENDED = 3,
		BG_JOB_STATE_ERROR = 4,
		BG_JOB_STATE_TRANSIENT_ERROR = 5,
		BG_JOB_STATE_TRANSFERRED = 6,
		BG_JOB_STATE_ACKNOWLEDGED = 7,
		BG_JOB_STATE_CANCELLED = 8
	}

	[TypeIdentifier("EA9319EA-C628-480F-8331-768FAC397E4E", "BITSReference1_5.BG_JOB_PRIORITY")]
	public enum BG_JOB_PRIORITY
	{
		/// <summary>
		/// Lower values mean higher priority, and FOREGROUND (0) is the highest.
		/// </summary>
		BG_JOB_PRIORITY_FOREGROUND = 0,
		BG_JOB_PRIORITY_HIGH = 1,
		BG_JOB_PRIORITY_NORMAL = 2,
		BG_JOB_PRIORITY_LOW = 3
	}
}
namespace BITSReference5_0
{
	[TypeIdentifier("D548BC1B-6C12-432E-B176-A96E10681A31", "BITSReference5_0.BG_AUTH_TARGET")]
	public enum BG_AUTH_TARGET
	{
		BG_AUTH_TARGET_SERVER = 1,
		BG_AUTH_TARGET_PROXY = 2
	}

	[TypeIdentifier("D548BC1B-6C12-432E-B176-A96E10681A31", "BITSReference5_0.BITS_JOB_PROPERTY_ID")]
	public enum BITS_JOB_PROPERTY_ID
	{
		BITS_JOB_PROPERTY_ID_COST_FLAGS = 1,
		BITS_JOB_PROPERTY_NOTIFICATION_CLSID = 2,
		BITS_JOB_PROPERTY_DYNAMIC_CONTENT = 3,
		BITS_JOB_PROPERTY_HIGH_PERFORMANCE = 4,
		BITS_JOB_PROPERTY_MAX_DOWNLOAD_SIZE = 5,
		/// <summary>
		/// The numbers follow the native property IDs, including the gaps at 6 and 8, so each
		/// member must keep its value.
		/// </summary>
		BITS_JOB_PROPERTY_USE_STORED_CREDENTIALS = 7,
		BITS_JOB_PROPERTY_MINIMUM_NOTIFICATION_INTERVAL_MS = 9,
		BITS_JOB_PROPERTY_ON_DEMAND_MODE = 10
	}

	/// <summary>
	/// All fields overlap at offset 0, which makes this a 16-byte union. The PropertyId passed to
	/// SetProperty decides which member is read. Example: a zeroed value with Enable set to 1 also
	/// reads as Uint64 = 1 on little-endian x86 and x64.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 8, Size = 16)]
	[TypeIdentifier("D548BC1B-6C12-432E-B176-A96E10681A31", "BITSReference5_0.BITS_JOB_PROPERTY_VALUE")]
	public struct BITS_JOB_PROPERTY_VALUE
	{
		[FieldOffset(0)]
		public uint Dword;

		[FieldOffset(0)]
		public int Enable;

		[FieldOffset(0)]
		public ulong Uint64;

		[FieldOffset(0)]
		public BG_AUTH_TARGET Target;
	}

	[ComImport]
	[Guid("54B50739-686F-45EB-9DFF-D6A9A0FAA9AF")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyJob2 : BITSReference1_5.IBackgroundCopyJob
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNotifyCmdLine([In] [MarshalAs(UnmanagedType.LPWStr)] string Program, [In] [MarshalAs(UnmanagedType.LPWStr)] string Parameters);
	}

	/// <summary>
	/// Only SetProperty is added here. IBackgroundCopyJob3 and IBackgroundCopyJob4 declare nothing
	/// of their own and only link this interface back to IBackgroundCopyJob2 and its base methods.
	/// </summary>
	[ComImport]
	[Guid("E847030C-BBBA-4657-AF6D-484AA42BF1FE")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyJob5 : IBackgroundCopyJob4
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetProperty([In] BITS_JOB_PROPERTY_ID PropertyId, [In] BITS_JOB_PROPERTY_VALUE PropertyValue);
	}

	[ComImport]
	[Guid("443C8934-90FF-48ED-BCDE-26F5C7450042")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyJob3 : IBackgroundCopyJob2
	{
	}

	[ComImport]
	[Guid("BC2C92DF-4972-4FA7-B8A0-444E127BA670")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBackgroundCopyJob4 : IBackgroundCopyJob3
	{
	}
}
