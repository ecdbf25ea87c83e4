// TODO-MERGE: temporary stand-in so eNetWidget builds while FrmSaveProfile.cs stays out of the
// build (issue #3); this file is removed on merge.
namespace eNet { public class FrmSaveProfile : Acer.Empowering.Windows.Forms.Dialog { } }
