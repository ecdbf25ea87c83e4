using System.Collections.Generic;
using eNet.MultiLang;

namespace eNet
{
	/// <summary>
	/// The wizard's page for one existing profile: its name is fixed, its wireless network can be
	/// changed; OK writes it into the block.
	/// </summary>
	public unsafe class FrmPfEdit : FrmPfWizard
	{
		public FrmPfEdit(CMultiLang MultiLangObj, ALRIRIO_ENM_PROFILE* profile)
			: base(MultiLangObj, profile, new List<string>(), null)
		{
			this.Text = getText("FrmPfEdit");
			this.lblTitle.Text = getText("FrmPfEdit.lblTitle");
			this.txtProfileName.Text = new string(profile->ProfileName);
			this.txtProfileName.Enabled = false;
			this.cbApply.Visible = false;
			string ssid = new string(profile->SSID);
			if (ssid.Length != 0 && !this.cboSSID.Items.Contains(ssid))
				this.cboSSID.Items.Add(ssid);
			this.cboSSID.SelectedItem = ssid;
		}
	}
}
