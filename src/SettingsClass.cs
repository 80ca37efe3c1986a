/*
 * Holds one tool's settings as public fields, which the XmlSerializer in SettingsCollection writes
 * and reads as elements named after each field.
 */
using System;

namespace CrimpConnect
{
    /// <summary>
    /// Settings of a tool, as the maker's database gives them
    /// </summary>
    public class SettingsClass
    {
        /// <summary>
        /// Voltages and motor currents are floats while counts, temperatures and times are ints; no
        /// units or ranges are set here, and every field starts at 0.
        /// </summary>
        public float Battery_U_Cutoff;
        public float Battery_U_High;
        public float Battery_U_Low;
        public float Battery_U_Nominal;
        public int Crimps_blocking;
        public int Crimps_servicing;
        public int Crimps_number;
        public float Motor_dI_High;
        public float Motor_dI_Low;
        public float Motor_I_High;
        public float Motor_I_Over;
        public int Temperature_Max;
        public int Temperature_Min;
        public int Time_Crimp_Start;
        public int Time_Cycle_End;
        public int Time_Cycle_Start;
        public int Time_Disjunction;
        public int Time_Led;
        public int Time_Measure;
        public int Time_OverProtection;
        public int Time_Shutdown;
    }
}
