/*
 * Turns a module's one-byte type code into display text for its range, from a fixed table of
 * analog input, thermocouple, RTD and analog output codes. The indexer is the only public member.
 * A code the table lacks comes back as its hex value instead of failing.
 */
using System;
using System.Collections.Generic;

namespace WF2KUtility
{
    /// <summary>
    /// The text of each type code. An unknown code gives its hex value, such as "0x3F".
    /// </summary>
    public class LANNOTRA_TypeCodeString
    {
        /// <summary>
        /// A duplicate key here makes the first construction throw, because the initializer calls
        /// Add. Some codes share a text, for example 0x04 and 0x0A both give "-1 ~ +1 V", so a text
        /// does not identify a code.
        /// </summary>
        private readonly Dictionary<byte, String> TypeCodeText = new Dictionary<byte, String>
        {
            //AI
            { 0x00, "-15 ~ +15 mV" }, { 0x01, "-50 ~ +50 mV" }, { 0x02, "-100 ~ +100 mV" }, { 0x03, "-500 ~ +500 mV" },
            { 0x04, "-1 ~ +1 V" }, { 0x05, "-2.5 ~ +2.5 V" }, { 0x06, "-20 ~ +20 mA" }, { 0x07, "+4 ~ +20 mA" },
            { 0x08, "-10 ~ +10 V" }, { 0x09, "-5 ~ +5 V" }, { 0x0A, "-1 ~ +1 V" }, { 0x0B, "-500 ~ +500 mV" },
            { 0x0C, "-150 ~ +150 mV" }, { 0x0D, "-20 ~ +20 mA" }, { 0x1A, "0 ~ +20 mA" },
            //Thermocouple
            { 0x0E, "J -210 ~ +760 'C" }, { 0x0F, "K -270 ~ +1372 'C" }, { 0x10, "T -270 ~ +400 'C" },
            { 0x11, "E -270 ~ +1000 'C" }, { 0x12, "R 0 ~ +1768 'C" }, { 0x13, "S 0 ~ +1768 'C" },
            { 0x14, "B 0 ~ +1820 'C" }, { 0x15, "N -270 ~ +1300 'C" }, { 0x16, "C 0 ~ +2320 'C" },
            //RTD
            { 0x20, "Pt100 a=.00385 -100 ~ +100 'C" }, { 0x21, "Pt100 a=.00385 0 ~ +100 'C" },
            { 0x22, "Pt100 a=.00385 0 ~ +200 'C" }, { 0x23, "Pt100 a=.00385 0 ~ +600 'C" },
            { 0x24, "Pt100 a=.003916 -100 ~ +100 'C" }, { 0x25, "Pt100 a=.003916 0 ~ +100 'C" },
            { 0x26, "Pt100 a=.003916 0 ~ +200 'C" }, { 0x27, "Pt100 a=.003916 0 ~ +600 'C" },
            { 0x28, "Ni120 -80 ~ +100 'C" }, { 0x29, "Ni120 0 ~ +100 'C" }, { 0x2A, "Pt1000 -200 ~ +600 'C" },
            { 0x2B, "Cu100 a=.00421 -20 ~ +150 'C" }, { 0x2C, "Cu100 a=.00427 0 ~ +200 'C" },
            { 0x2D, "Cu1000 -20 ~ +150 'C" }, { 0x2E, "Pt100 a=.00385 -200 ~ +200 'C" },
            { 0x2F, "Pt100 a=.003916 -200 ~ +200 'C" }, { 0x80, "Pt100 a=.00385 -200 ~ +600 'C" },
            { 0x81, "Pt100 a=.003916 -200 ~ +600 'C" }, { 0x82, "Cu50 -50 ~ +150 'C" }, { 0x83, "Ni100 -60 ~ +180 'C" },
            //AO
            { 0x30, "0 ~ +20 mA" }, { 0x31, "+4 ~ +20 mA" }, { 0x32, "0 ~ +10 V" },
            { 0x33, "-10 ~ +10 V" }, { 0x34, "0 ~ +5 V" }, { 0x35, "-5 ~ +5 V" },
        };

        /// <summary>
        /// No byte makes this throw, because TryGetValue covers every missing key.
        /// </summary>
        public String this[byte TypeCode]
        {
            get
            {
                String Text;
                if (TypeCodeText.TryGetValue(TypeCode, out Text))
                    return Text;
                // X2 gives two upper-case hex digits, so 0x17, which the table lacks, returns
                // "0x17" and 0xFF returns "0xFF".
                return "0x" + TypeCode.ToString("X2");
            }
        }
    }
}
