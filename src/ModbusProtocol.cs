namespace WF2KUtility
{
    /// <summary>
    /// Modbus function codes.
    /// </summary>
    public enum ModbusProtocol : byte
    {
        FC1 = 0x01,     //Read Coils
        FC2 = 0x02,     //Read Discrete Inputs
        FC3 = 0x03,     //Read Holding Registers
        FC4 = 0x04,     //Read Input Registers
        FC16 = 0x10,    //Write Multiple Registers
    }
}
