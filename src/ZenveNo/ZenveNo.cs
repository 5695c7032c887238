/*
 * Holds shared installer data shapes: form and page design records, product settings, the
 * page-binder contract and callback delegates, plus Win32 constants for delayed file moves and
 * registry access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DotWrapper;

namespace ZenveNo
{
	public struct FormDesign
	{
		public int Height;

		public int Width;

		public int ClientHeight;

		public int ClientWidth;

		public int BottomPanelHeight;

		public string FormName;

		public Color BackgroundColor;

		public Dictionary<string, string> DefaultControlDesign;
	}

	public interface IFormPageBinder
	{
		Form GetFormPage(string pageName, FrmParent frmParent);

		void SetProductLayouts(ProductLayoutManager productLayoutManager);

		InstallerEventHandler GetLoadingCallBack(FrmParent frmParent);
	}

	public delegate bool InstallerEventHandler(object sender, EventArgs e);

	[Flags]
	public enum MoveFileFlags
	{
		/// <summary>
		/// Equals the Win32 MOVEFILE_DELAY_UNTIL_REBOOT flag, which queues the move until the next
		/// restart.
		/// </summary>
		DelayUntilReboot = 0x4
	}

	public struct PageDesign
	{
		public string PageName;

		public ControlsLayout ControlsLayouts;

		public int Index;
	}

	public delegate void PipeCmdDelegate(PipeCmdEventArgs _args);

	public struct ProductSettingsPro
	{
		public string Publisher;

		public string Skin;

		public Dictionary<string, string> AnalyticsParams;
	}

	internal enum RegistryRights
	{
		/// <summary>
		/// These equal the Win32 KEY_READ and KEY_WRITE access masks.
		/// </summary>
		ReadKey = 0x20019,
		WriteKey = 0x20006
	}

	internal enum RegWow64Options
	{
		None = 0x0,
		/// <summary>
		/// Selects the 64-bit registry view. KEY_WOW64_32KEY selects the 32-bit view, and None
		/// leaves the process default.
		/// </summary>
		KEY_WOW64_64KEY = 0x100,
		KEY_WOW64_32KEY = 0x200
	}
}
