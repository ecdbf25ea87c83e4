/*
 * Calls a main UI offers its pages; eNetPfManagerControl receives one through setMainUI and keeps
 * it.
 */
namespace eNet
{
    public unsafe interface eNetControlInterface
    {
        void updateAssocInfo();

        unsafe void getScanAPList(HWND__* hwdPfMgr);

        string get_ActiveProfileName();

        string getText(string tag);

        void RepairConn();

        void toSetDHCPMode();  
    }
}
