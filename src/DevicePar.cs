using System;

namespace WF2KUtility
{
    /// <summary>
    /// The settings of one module. MainForm fills it from the selected device row and hands the
    /// same object to every dialog, which read and update it.
    /// </summary>
    public class DevicePar
    {
        //Network
        public byte[] NetID = new byte[1];
        public byte[] DHCP = new byte[1];
        public byte[] IPaddr = new byte[4];     //[0] is the last octet
        public byte[] Netmask = new byte[4];
        public byte[] Gateway = new byte[4];
        public byte[] MACaddr = new byte[6];
        public byte[] SSID = new byte[20];
        public String SelectNetworkIP;          //Address of the adapter chosen in NetInterfaceForm
        public String ModuleName;

        //AI
        public byte[] AI_CH_Enable = new byte[2];
        public byte[] AI_CH_TypeCode = new byte[16];
        public byte[] AI_MOD_FMT = new byte[1];
        public byte[] AI_ADC_FLT = new byte[1];
        public byte[] AI_BRK_DET = new byte[1];
        public byte[] AI_CJC_Enable = new byte[1];
        public byte[] AI_CJC_OFS = new byte[2];
        public byte[,] AI_CH_TC_OFS = new byte[16, 2];

        //AO
        public byte[] AO_CH_TypeCode = new byte[2];
        public UInt16[] AO_PWROnValue = new UInt16[2];
        public UInt16[] AO_SafeValue = new UInt16[2];
        public byte[] AO_PWROnValFlag = new byte[2];
        public byte[] AO_SafeValFlag = new byte[2];

        //DO
        public byte[] DO_PWROnValue = new byte[2];
        public byte[] DO_SafeValue = new byte[2];
        public byte[] DO_PWROnValFlag = new byte[2];
        public byte[] DO_SafeValFlag = new byte[2];
    }
}
