using System;

namespace WF2KUtility
{
    /// <summary>
    /// Values and conversions shared by the forms. A shown value is raw / 10 * coefficient, so a
    /// raw 0x7FFF gives the full scale of the type code.
    /// </summary>
    public class PublicFun
    {
        public int IsNetInterfaceNG = 0;     //1 = the adapter choice failed or was abandoned

        public double[] ADC_ENG_FORMAT_COEF = new double[256];      //Indexed by the AI type code
        public double[] RTD_ENG_FORMAT_COEF = new double[20];       //Indexed by TYPE2NUM of the RTD type code

        public PublicFun()
        {
            //Full scale of codes 0x00-0x16, the larger end of the range in its unit (mV, V, mA, 'C)
            double[] AIFullScale = { 15, 50, 100, 500, 1, 2.5, 20, 0, 10, 5, 1, 500, 150, 20,
                                     760, 1372, 400, 1000, 1768, 1768, 1820, 1300, 2320 };
            //Full scale of codes 0x20-0x2F, then 0x80-0x83
            double[] RTDFullScale = { 100, 100, 200, 600, 100, 100, 200, 600, 100, 100, 600, 150, 200, 150, 200, 200,
                                      600, 600, 150, 180 };

            for (int i = 0; i < AIFullScale.Length; i++)
                ADC_ENG_FORMAT_COEF[i] = AIFullScale[i] / 3276.7;
            //The unsigned codes: +4 ~ +20 mA (the caller adds the 4) and 0 ~ +20 mA
            ADC_ENG_FORMAT_COEF[0x07] = 16 / 6553.5;
            ADC_ENG_FORMAT_COEF[0x1A] = 20 / 6553.5;

            for (int i = 0; i < RTDFullScale.Length; i++)
                RTD_ENG_FORMAT_COEF[i] = RTDFullScale[i] / 3276.7;
        }

        /// <summary>
        /// Signed 16 bits from two bytes, b[i] the low byte.
        /// </summary>
        public Int16 BAToInt16(byte[] b, int i)
        {
            return (Int16)(b[i] | (b[i + 1] << 8));
        }
    }
}
