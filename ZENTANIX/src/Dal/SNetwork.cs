namespace ZENTANIX.Dal
{
    /// <summary>
    /// The radio's network settings. Flags are bytes, 1 for on; the combo fields hold the list
    /// values of their combos.
    /// </summary>
    public struct SNetwork
    {
        public string sAccount;
        public byte sAccountAdd;
        public string sPassword;
        public string sApnAccount;
        public string sApnUserName;
        public string sApnPassword;
        public string sUrlSet;
        public byte sCountry;
        public byte sApnUrlEnable;
        public byte sPttBackTime;
        public byte sPlatForm;
        public byte sTtsVolume;
        public byte sSoundQuality;
        public byte sTimeAdjustment;
        public byte sOperator;
        public byte sNetworkSel;
        public byte sTxTone;
        public byte sOfflineTone;
        public byte sTelephoneFun;
        public string sManufacturerId1;
        public string sManufacturerId2;
    }
}
