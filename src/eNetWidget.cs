/*
 * Shows the wired and wireless connection status and the visible access points, and connects to a
 * stored profile's network when a profile page asks for it by window message. A timer polls every
 * two seconds. Wired state comes from the .NET network interfaces and wireless state from the
 * WlanMgr card object. When the associated SSID changes, or on the first sync, updateAssocInfo
 * runs getAssocInfo on the UI thread to rebuild the access-point list. Two native 512-byte
 * buffers, one for the profile database path and one for replies, live from the constructor until
 * Dispose.
 */
using System;
using eNet.MultiLang;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using enm_pvl_alririo;
using Wlan;

namespace eNet
{
	public partial class eNetWidget : eNMWidget, eNetControlInterface
	{
		private unsafe CeNMIPCmm* m_pCeNMIPCmm;
		private unsafe CIPCListener* m_pIPCListener;
		private unsafe HWND__* m_activeHandle;
		private unsafe HWND__* hwd_Tray;
		private unsafe HWND__* hwd_Plugin;
		private CMultiLang m_pMultiLang;
		private string InstallPath;
		private PfMgrAPI m_pPfMgrAPI;
		/// <summary>
		/// 512-byte native buffer filled once by FormatProfileDatabasePath and passed to every
		/// profile lookup.
		/// </summary>
		private unsafe char* m_ProfileDatabasePath;
		/// <summary>
		/// Result of WlanMgr.Init; when false, the tick treats the wireless side as disconnected
		/// without asking the card.
		/// </summary>
		private bool m_bWLANCardAvailable;
		private bool m_bEnabled;
		private bool m_isApplied;
		private bool m_applyComplete;
		private bool m_LANdiagnosisResult;
		private bool m_WLANdiagnosisResult;
		private int LANDiagnosisErrorCode;
		private int WLANDiagnosisErrorCode;
		private bool isAutoPfSwitch;
		private bool m_isManualSwitch;
		private int m_switchPolicy;
		private bool m_isSaveState;
		private bool m_bConnectingVPN;
		private bool m_Diagnosing;
		private int m_Currstate;
		private int m_UserMode;
		private int m_LANAdapterState;
		private int m_WLANAdapterState;
		private int m_WLANMode;
		private int m_WLANAntenna;
		private int m_SaveAsPolicy;
		private uint m_messageCode;
		private bool m_WLANMediaState;
		private bool m_LANMediaState;
		/// <summary>
		/// SSID read by the last getAssocInfo, or null when not associated; each tick compares the
		/// live association against it to decide whether to refresh.
		/// </summary>
		private string m_activeAPname;
		private bool m_activeAPisOpen;
		private uint m_activeAPBand;
		private unsafe byte* m_activeAPMAC;
		/// <summary>
		/// While true, the next tick refreshes the association info even if the SSID has not
		/// changed; the constructor and ClosePage set it.
		/// </summary>
		private bool m_FirstSync;
		private bool m_isManualAssoc;
		private bool isAutoAssociateComplete;
		private bool isAutoAssociate;
		private bool isAssociate;
		private int m_associatedType;
		private string AssociatedSSID;
		private int m_AuthStatus;
		private bool m_Stopping;
		private int m_DiagnosisPolicy;
		private bool m_hasSync;
		private bool m_isVPNConnected;
		private string ConnectStr;
		private string DisconnectStr;
		private monitorAdapter_Thread i_monitorAdapter;
		private Thread t_monitorAdapterThread;
		private unsafe sbyte* m_LANGuid;
		private unsafe sbyte* m_WLANGuid;
		private unsafe sbyte* Default_LAN_Card;
		private unsafe sbyte* Default_WLAN_Card;
		private int m_signalLevel;
		private uint m_Band;
		private uint m_Speed;
		private int m_hwAntennaState;
		private int m_swAntennaState;
		private unsafe ALRIRIO_AP_LIST* m_pAPList;
		private int m_APCountinProfile;
		private bool bisWirelessMgrClosed;
		private bool m_editActiveProfile;
		private WlanMgr m_pWlanObj;
		private unsafe _ALRIRIO_SCAN_LIST* m_pScanList;
		/// <summary>
		/// Changed only when a 1303 request names a profile found in the database; stays null until
		/// then.
		/// </summary>
		private string m_activeProfileName;
		private string sz_ConnStatusStr;
		private string sz_DisconnStatusStr;
		private string sz_SpeedStr;
		private string sz_ProfileNameStr;
		private unsafe char* szAppRoot;
		private unsafe char* szModulePath;
		private bool isMainAlive;
		private FrmMessage m_pMessageForm;
		private FrmSaveProfile m_pSaveProfileForm;
		private FrmWEP m_pfrmWEP;
		private string szLogFile;
		private Mutex mtLogFile;
		private bool bEnableLog;
		private System.Windows.Forms.Timer m_monitorAdapterTimer;
		private PictureBox imgKey;
		private PictureBox imgBandA;
		private PictureBox imgBandB;
		private PictureBox imgBandG;
		private IContainer components;
		/// <summary>
		/// 512 bytes, which holds the 256 two-byte characters that wcscpy_s is allowed to copy.
		/// </summary>
		private unsafe char* m_pActiveProfileNameBuff;
		/// <summary>
		/// Texts from the language file, the wireless card, the profile database path; the timer
		/// started by InitializeComponent keeps the status up to date.
		/// </summary>
		public unsafe eNetWidget()
		{
			m_pMultiLang = new CMultiLang();
			InstallPath = m_pMultiLang.getInstallPath();
			// The timer enabled here ticks only through the message loop, so m_pWlanObj and the
			// path buffer below are set before the first tick.
			InitializeComponent();
			Text = getText("eNetWidget");
			imageBtnAP.Text = getText("eNetWidget.imageBtnAP");
			sz_ConnStatusStr = getText("eNetWidget.sz_ConnStatusStr");
			sz_DisconnStatusStr = getText("eNetWidget.sz_DisconnStatusStr");
			sz_SpeedStr = getText("eNetWidget.sz_SpeedStr");
			sz_ProfileNameStr = getText("eNetWidget.sz_ProfileNameStr");
			m_pWlanObj = new WlanMgr();
			// A failed Init still leaves m_pWlanObj assigned.
			m_bWLANCardAvailable = m_pWlanObj.Init();
			m_pPfMgrAPI = new PfMgrAPI();
			m_ProfileDatabasePath = (char*)NativeMethods.AllocBuff(512);
			NativeMethods.FormatProfileDatabasePath(m_ProfileDatabasePath);
			// Holds the active profile name handed to the pages with 1300; freed in Dispose.
			m_pActiveProfileNameBuff = (char*)NativeMethods.AllocBuff(512);
			m_bEnabled = true;
			m_FirstSync = true;
		}
		protected override unsafe void Dispose(bool disposing)
		{
			// The card is released only on an explicit dispose, and only when the designer
			// container exists.
			if (disposing && components != null)
			{
				components.Dispose();
				m_pWlanObj.Uninit();
			}
			// Both buffers are freed under the path pointer's check; nulling them keeps a second
			// Dispose from freeing them again.
			if (m_ProfileDatabasePath != null)
			{
				NativeMethods.operator_delete(m_ProfileDatabasePath);
				NativeMethods.operator_delete(m_pActiveProfileNameBuff);
				m_ProfileDatabasePath = null;
				m_pActiveProfileNameBuff = null;
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The main-UI messages of the pages: 1301 asks for the active profile name (answered with
		/// 1300 to the asker whose handle is lParam), 1303 applies the profile named in lParam
		/// (a buffer the page allocated and hands over) for the page whose handle is wParam, 1326
		/// and 1327 lock and unlock the widget while a page's dialog is open.
		/// </summary>
		protected override unsafe void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			case 1301:
				sendActiveProfileName(m.LParam);
				break;
			case 1303:
				// The page hands this buffer over; it is read twice into managed strings before
				// being freed below, so it must not be used after that.
				char* profileName = (char*)m.LParam.ToPointer();
				// Disables the AP button and shows the APPLY status while Connect runs;
				// setNormalState re-enables the button afterwards.
				setApplyProfileState();
				string ssid = getProfileSSID(new string(profileName));
				// For an unknown profile nothing connects and the active name stays the same, but
				// the page still gets a reply and is re-enabled.
				if (ssid != null)
				{
					m_isApplied = m_pWlanObj.Connect(ssid);
					m_activeProfileName = new string(profileName);
				}
				NativeMethods.operator_delete(profileName);
				updateAssocInfo();
				setNormalState();
				// Replies to the applying page given in wParam, not to lParam as in 1301.
				sendActiveProfileName(m.WParam);
				(Control.FromHandle(m.WParam) as eNetPfManagerControl)?.EnablePfMgr();
				break;
			case 1326:
				DisableUI();
				break;
			case 1327:
				EnableUI();
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}
		/// <summary>
		/// Sends 1300 to the window hwnd with the active profile name in the widget's own buffer.
		/// </summary>
		private unsafe void sendActiveProfileName(IntPtr hwnd)
		{
			// A null active name is sent as an empty string.
			fixed (char* name = m_activeProfileName ?? string.Empty)
			{
				NativeMethods.wcscpy_s(m_pActiveProfileNameBuff, 256, name);
			}
			// SendMessageW waits until the receiver has handled the message, so the shared buffer
			// can be overwritten on the next call.
			NativeMethods.SendMessageW(hwnd, 1300, 0, m_pActiveProfileNameBuff);
		}
		/// <summary>
		/// The SSID of the profile of that name in the database, or null when there is none.
		/// </summary>
		private unsafe string getProfileSSID(string profileName)
		{
			// Lets getAssocInfo ask before any profile has been applied without touching the
			// database.
			if (string.IsNullOrEmpty(profileName))
			{
				return null;
			}
			ALRIRIO_ENM_PROFILE profile = new ALRIRIO_ENM_PROFILE();
			// The profile struct lives on the stack; its SSID is copied into a managed string
			// before the method returns.
			return m_pPfMgrAPI.getProfileData(m_ProfileDatabasePath, profileName, &profile) ? new string(profile.SSID) : null;
		}
		/// <summary>
		/// Wired state and speed from this machine's first wired adapter that is up (diagnosis
		/// passes when it has an IPv4 address), wireless state from the card; the association
		/// info is read again on the first tick and whenever the associated network changes.
		/// </summary>
		private void m_monitorAdapterTimer_Tick(object sender, EventArgs e)
		{
			// Array.Find returns the first matching adapter or null; only Ethernet-type interfaces
			// count as wired.
			NetworkInterface lan = Array.Find(NetworkInterface.GetAllNetworkInterfaces(), n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet && n.OperationalStatus == OperationalStatus.Up);
			m_LANMediaState = lan != null;
			// Reset on every tick so that a lost address clears the result; any IPv4 unicast
			// address sets it.
			m_LANdiagnosisResult = false;
			if (lan != null)
			{
				foreach (UnicastIPAddressInformation address in lan.GetIPProperties().UnicastAddresses)
				{
					m_LANdiagnosisResult |= address.Address.AddressFamily == AddressFamily.InterNetwork;
				}
			}
			// Speed is in bits per second with integer division, so 1,000,000,000 gives "1000
			// Mbps" and 54,500,000 gives "54 Mbps".
			setLANStatusStr(lan != null ? (lan.Speed / 1000000) + " Mbps" : null);
			AccessPoint assoc = m_bWLANCardAvailable ? m_pWlanObj.GetAssociation() : null;
			m_WLANMediaState = assoc != null;
			m_WLANdiagnosisResult = assoc != null;
			setWLANStatusStr(assoc != null ? assoc.Speed + " Mbps" : null);
			// When disconnected both sides are null and compare equal, so ticks trigger no refresh
			// until a network appears.
			if (m_FirstSync || (assoc != null ? assoc.SSID : null) != m_activeAPname)
			{
				m_FirstSync = false;
				updateAssocInfo();
			}
		}
		/// <summary>
		/// Reads the association from the card and fills the access-point list again; the active
		/// profile's network is marked as a profile member.
		/// </summary>
		private void getAssocInfo()
		{
			AccessPoint assoc = m_pWlanObj.GetAssociation();
			// Both wireless flags come from the same association read, so setWLANStatusStr shows
			// connected exactly when there is an association.
			m_WLANMediaState = m_WLANdiagnosisResult = assoc != null;
			m_activeAPname = assoc != null ? assoc.SSID : null;
			m_activeAPisOpen = assoc != null && assoc.IsOpen;
			m_activeAPBand = assoc != null ? assoc.Band : 0;
			m_Speed = assoc != null ? assoc.Speed : 0;
			m_signalLevel = assoc != null ? getSignalLevel(assoc.Quality) : 0;
			base.SignalLevel = m_signalLevel;
			// The profile SSID is looked up once, before the loop, and then compared against every
			// listed access point.
			string profileSSID = getProfileSSID(m_activeProfileName);
			// The list is cleared and rebuilt in full on each refresh.
			base.AP.Clear();
			foreach (AccessPoint ap in m_pWlanObj.GetAPList())
			{
				AddAPList(ap.SSID, (int)ap.Band, ap.IsOpen, ap.SSID == profileSSID);
			}
			setWLANStatusStr(assoc != null ? m_Speed + " Mbps" : null);
		}
		public void hideWidget()
		{
			this.Hide();
		}
		public void ClosePage()
		{
			// Forces the next tick to refresh the association and the list.
			m_FirstSync = true;
			if (m_pMessageForm != null)
			{
				m_pMessageForm.Close();
				m_pMessageForm = null;
			}
			if (m_pSaveProfileForm != null)
			{
				m_pSaveProfileForm.Close();
				m_pSaveProfileForm = null;
			}
			if (m_pfrmWEP != null)
			{
				m_pfrmWEP.Close();
				m_pfrmWEP = null;
			}
		}
		public void EnableUI()
		{
			imageBtnAP.Enabled = true;
			m_bEnabled = true;
		}
		public void DisableUI()
		{
			imageBtnAP.Enabled = false;
			m_bEnabled = false;
		}
		public void setWLANStatusStr(string speed)
		{
			// Shows connected only when both the media flag and the diagnosis flag are set; a null
			// speed gives the plain connected text.
			if (m_WLANMediaState && m_WLANdiagnosisResult)
			{
				if (speed != null)
				{
					// The language-file format string receives the status text as argument 0 and
					// the speed as argument 1.
					labelWLAN.Text = string.Format(sz_SpeedStr, sz_ConnStatusStr, speed);
				}
				else
				{
					labelWLAN.Text = sz_ConnStatusStr;
				}
			}
			else
			{
				labelWLAN.Text = sz_DisconnStatusStr;
			}
		}
		public void clearWLANStatusStr()
		{
			if (labelWLAN != null)
			{
				labelWLAN.Text = string.Empty;
			}
		}
		public void setLANStatusStr(string speed)
		{
			if (labelLAN != null)
			{
				if (m_LANMediaState && m_LANdiagnosisResult)
				{
					if (speed != null)
					{
						labelLAN.Text = string.Format(sz_SpeedStr, sz_ConnStatusStr, speed);
					}
					else
					{
						labelLAN.Text = sz_ConnStatusStr;
					}
				}
				else
				{
					labelLAN.Text = sz_DisconnStatusStr;
				}
			}
		}
		public void clearLANStatusStr()
		{
			if (labelLAN != null)
			{
				labelLAN.Text = string.Empty;
			}
		}
		public void setApplyProfileState()
		{
			imageBtnAP.Enabled = false;
			base.eNetStatus = WidgetState.APPLY;
		}
		public void setNormalState()
		{
			imageBtnAP.Enabled = true;
		}
		public void AddAPList(string APName, int Band, bool isOpen, bool isInProfile)
		{
			Image keyImage;
			Image bandImage;
			Color textColor;
			Color backColor;
			// Networks in the active profile get yellow text on an empty background; all others
			// get dark grey text on white.
			if (isInProfile)
			{
				backColor = Color.Empty;
				textColor = Color.FromArgb(247, 217, 48);
			}
			else
			{
				backColor = Color.White;
				textColor = Color.FromArgb(48, 48, 48);
			}
			// Band codes 1, 2 and 3 select the A, B and G icons; any other value shows no band
			// icon.
			if (Band == 1)
			{
				bandImage = imgBandA.Image;
			}
			else if (Band == 2)
			{
				bandImage = imgBandB.Image;
			}
			else if (Band == 3)
			{
				bandImage = imgBandG.Image;
			}
			else
			{
				bandImage = null;
			}
			// Open networks get no key icon.
			if (isOpen)
			{
				keyImage = null;
			}
			else
			{
				keyImage = imgKey.Image;
			}
			base.AP.Add(APName, keyImage, bandImage, textColor, backColor);
		}
		public override void RepairConn()
		{
		}
		public override void toSetDHCPMode()
		{
		}
		public void setlblMessage(string sId)
		{
		}
		public void showStatusInfo()
		{
		}
		public void hideStatusInfo(int Mode)
		{
			// Mode 0 clears both labels, modes 1 and 3 clear the wired label only, mode 2 clears
			// the wireless label only, and any other mode does nothing.
			switch (Mode)
			{
			case 0:
				clearLANStatusStr();
				clearWLANStatusStr();
				break;
			case 1:
			case 3:
				clearLANStatusStr();
				break;
			case 2:
				clearWLANStatusStr();
				break;
			}
		}
		public int getSignalLevel(uint uLinkQuality)
		{
			int level;
			// Maps link quality to five levels: 85 gives 5, 65 gives 4, 45 gives 3, 25 gives 2,
			// and 19 or less gives 1.
			if (uLinkQuality > 79)
			{
				level = 5;
			}
			else if (uLinkQuality > 59)
			{
				level = 4;
			}
			else if (uLinkQuality > 39)
			{
				level = 3;
			}
			else if (uLinkQuality <= 19)
			{
				level = 1;
			}
			else
			{
				level = 2;
			}
			return level;
		}
		public override unsafe void getScanAPList(HWND__* hwdPfMgr)
		{
		}
		public override void updateAssocInfo()
		{
			// Invoke blocks until getAssocInfo has run on the control's thread, so callers on
			// other threads get UI-thread access to the labels and list.
			Invoke(new MethodInvoker(getAssocInfo));
		}
		public override string getText(string tag)
		{
			return m_pMultiLang.getText(tag);
		}
		public override string get_ActiveProfileName()
		{
			return m_activeProfileName;
		}
		/// <summary>
		/// The four picture boxes stay hidden and only supply the key and band icons to AddAPList;
		/// the timer is enabled at 2000 ms and bound to the tick handler.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eNet.eNetWidget));
			imgKey = new System.Windows.Forms.PictureBox();
			imgBandA = new System.Windows.Forms.PictureBox();
			imgBandB = new System.Windows.Forms.PictureBox();
			imgBandG = new System.Windows.Forms.PictureBox();
			m_monitorAdapterTimer = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			imgKey.Image = (System.Drawing.Image)resources.GetObject("imgKey.Image");
			imgKey.Location = new System.Drawing.Point(112, 128);
			imgKey.Name = "imgKey";
			imgKey.Size = new System.Drawing.Size(11, 14);
			imgKey.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			imgKey.TabIndex = 0;
			imgKey.TabStop = false;
			imgKey.Visible = false;
			imgBandA.Image = (System.Drawing.Image)resources.GetObject("imgBandA.Image");
			imgBandA.Location = new System.Drawing.Point(128, 128);
			imgBandA.Name = "imgBandA";
			imgBandA.Size = new System.Drawing.Size(11, 14);
			imgBandA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			imgBandA.TabIndex = 1;
			imgBandA.TabStop = false;
			imgBandA.Visible = false;
			imgBandB.Image = (System.Drawing.Image)resources.GetObject("imgBandB.Image");
			imgBandB.Location = new System.Drawing.Point(144, 128);
			imgBandB.Name = "imgBandB";
			imgBandB.Size = new System.Drawing.Size(11, 14);
			imgBandB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			imgBandB.TabIndex = 2;
			imgBandB.TabStop = false;
			imgBandB.Visible = false;
			imgBandG.Image = (System.Drawing.Image)resources.GetObject("imgBandG.Image");
			imgBandG.Location = new System.Drawing.Point(160, 128);
			imgBandG.Name = "imgBandG";
			imgBandG.Size = new System.Drawing.Size(11, 14);
			imgBandG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			imgBandG.TabIndex = 3;
			imgBandG.TabStop = false;
			imgBandG.Visible = false;
			m_monitorAdapterTimer.Enabled = true;
			m_monitorAdapterTimer.Interval = 2000;
			m_monitorAdapterTimer.Tick += new System.EventHandler(m_monitorAdapterTimer_Tick);
			Controls.Add(imgBandG);
			Controls.Add(imgBandB);
			Controls.Add(imgBandA);
			Controls.Add(imgKey);
			base.Name = "eNetWidget";
			base.Text = "eNetWidget";
			ResumeLayout(false);
		}
	}
}
