/*
 * Declares the Windows Shell Folder automation interface, through which a caller reads a folder's
 * title, lists its items and copies items into it with CopyHere.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Shell32
{
	[ComImport]
	[Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
	[TypeIdentifier]
	[DefaultMember("Title")]
	public interface Folder
	{
		[DispId(0)]
		string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FolderItems Items();

		/// <summary>
		/// Both arguments are passed as variants, and vOptions may be left out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743816)]
		void CopyHere([In] [MarshalAs(UnmanagedType.Struct)] object vItem, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] object vOptions);
	}

	[ComImport]
	[Guid("744129E0-CBE5-11CE-8350-444553540000")]
	[TypeIdentifier]
	public interface FolderItems
	{
	}
}
