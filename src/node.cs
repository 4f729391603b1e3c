/*
 * Models one controller entry, which may be a device, a scene, a program or a software module, and
 * turns its raw name, type string and status values into display text. Assigning Name splits the
 * raw name on the delimiter into a short name and up to two location parts. Assigning Type runs
 * SetType, which picks the category that ToString, OnLevelStr, RampRateStr and CapabilityName
 * switch on; for climate types it also reads Address and resizes the per-capability arrays, so
 * Address has to be set first. The Status setter writes the slot at the current Capability index,
 * sends climate values through the nested thermostat, and stamps the time. Nested weatherbug and
 * electricity objects hold module readings, a per-instance counter value drives equality and
 * hashing, and a static flag shared by every node picks the sort key.
 */
using System;
using System.Collections;
using System.ServiceModel;

using Microsoft.Win32;

namespace FENVEZA
{
    /// <summary>
    /// Implements IComparable through CompareTo, so Array.Sort and ArrayList.Sort can order nodes
    /// by name, or by location and then name.
    /// </summary>
    public class node : IComparable
    {
        /// <summary>
        /// Integer form of each capability's status, filled by the Status setter; it is indexed by
        /// m_capability, the same as m_st and m_id.
        /// </summary>
        int[] m_value;
        /// <summary>
        /// Raw name as given to Name; it is kept so ParseName can split it again, possibly with
        /// another delimiter.
        /// </summary>
        string m_isy_name;
        /// <summary>
        /// Short name: the last delimited part of m_isy_name, or all of it when no split applies.
        /// </summary>
        string m_name;
        string m_address;
        /// <summary>
        /// Read on a 0–255 scale by OnLevelStr for dimmer-like categories, where 255 shows as 100%.
        /// </summary>
        int m_on_level;
        int m_ramp_rate;
        string m_type;
        string m_elk_id;
        string m_group;
        int m_flag;
        /// <summary>
        /// Id per capability; MatchID searches only the first m_capabilities entries.
        /// </summary>
        int[] m_id;
        /// <summary>
        /// Status text per capability; slot 0 starts as "0", and the other slots stay null until
        /// Status writes them.
        /// </summary>
        string[] m_st;
        /// <summary>
        /// m_location is the delimited part just before the name, and m_location2 is the part
        /// before that.
        /// </summary>
        string m_location;
        string m_location2;
        string m_folder;
        string m_parent_folder;
        /// <summary>
        /// Name delimiter; (char)0 turns off splitting and also hides the location parts in
        /// FullName.
        /// </summary>
        char m_delimiter;
        string m_pgm_state;
        /// <summary>
        /// Group members as profile entries, kept in the order Add was called; duplicates are kept.
        /// </summary>
        ArrayList m_links = new ArrayList();
        /// <summary>
        /// Written only by SetType; until then it holds TYPE_UNKNOWN, the enum's zero value.
        /// </summary>
        insteon_type_t category;
        bool m_enabled;
        int m_index;
        /// <summary>
        /// Set once from the shared counter in a constructor; equality, inequality and GetHashCode
        /// look at nothing else.
        /// </summary>
        int m_hash;
        /// <summary>
        /// Index of the capability that Status, ID, CurrentValue, DisplayName and ToString act on;
        /// only a primary thermostat can move it off 0.
        /// </summary>
        int m_capability;
        /// <summary>
        /// Number of capabilities in use; it starts at 1 even though the constructors give the
        /// arrays seven slots.
        /// </summary>
        int m_capabilities;
        /// <summary>
        /// Picks CompareTo's key: location then name when true, name alone when false.
        /// </summary>
        static bool m_location_compare;
        /// <summary>
        /// Shared by every node, so that each one, however fast they are built, has a hash of its own.
        /// </summary>
        static int m_last_hash;
        /// <summary>
        /// Time of construction at first, then of the latest Status write.
        /// </summary>
        DateTime m_timestamp;
        /// <summary>
        /// Turns true on the first Status write, even when that write fails to parse.
        /// </summary>
        bool m_configured;
        /// <summary>
        /// All three helper objects are built for every node, whatever its category; only the
        /// matching category's formatting reads them.
        /// </summary>
        public weatherbug Weather;
        public electricity ElectricMeter;
        public thermostat Thermostat;

        /// <summary>
        /// Leaves the delimiter at (char)0, so Name is never split until ParseName is called with
        /// another delimiter.
        /// </summary>
        public node()
        {
            m_flag = 0;
            m_ramp_rate = 0;
            m_on_level = 0;
            m_group = "";
            m_type = "";
            m_index = -1;
            m_enabled = true;
            m_name = "";
            m_configured = false;
            m_delimiter = (char)0;
            m_location = "";
            m_location2 = "";
            m_parent_folder = "";
            m_folder = "";
            m_pgm_state = "";
            Weather = new weatherbug();
            ElectricMeter = new electricity();
            Thermostat = new thermostat();
            // A hash from the shared counter gives each instance its own identity for Equals and
            // GetHashCode.
            m_hash = System.Threading.Interlocked.Increment(ref m_last_hash);
            m_timestamp = DateTime.Now;
            m_capability = 0;
            m_id = new int[7];
            m_id[0] = 0;
            m_st = new string[7];
            m_st[0] = "0";
            m_capabilities = 1; // default to 1

            // Seven slots, to match m_id and m_st, until SetType resizes all three for climate
            // types.
            m_value = new int[7];
        }

        /// <summary>
        /// Builds a node that splits names on the given delimiter.
        /// </summary>
        public node(char dlim)
        {
            m_flag = 0;
            m_ramp_rate = 0;
            m_on_level = 0;
            m_group = "";
            m_type = "";
            m_index = -1;
            m_enabled = true;
            m_name = "";
            m_configured = false;
            m_delimiter = dlim;
            m_location = "";
            m_location2 = "";
            m_parent_folder = "";
            m_folder = "";
            m_pgm_state = "";
            Weather = new weatherbug();
            ElectricMeter = new electricity();
            Thermostat = new thermostat();
            m_capability = 0;
            m_id = new int[7];
            m_id[0] = 0;
            m_st = new string[7];
            m_st[0] = "0";
            m_capabilities = 1; // default to 1
            m_value = new int[7];
            m_hash = System.Threading.Interlocked.Increment(ref m_last_hash);

            m_timestamp = DateTime.Now;
        }

        #region structures

        /// <summary>
        /// Per-channel readings held by electricity; each one is a ModuleValue, so its string form
        /// carries its unit.
        /// </summary>
        internal struct BrultechData
        {
            ModuleValue m_utilization;
            ModuleValue m_polarized;
            ModuleValue m_total;
            ModuleValue m_voltage;
            ModuleValue m_current;
            /// <summary>
            /// Each reading has two views: the string property gives value plus unit through
            /// ModuleValue.ToString, and the Value property gives the bare double.
            /// </summary>
            internal string Utilization
            {
                get { return m_utilization.ToString(); }
            }
            internal double UtilizationValue
            {
                get { return m_utilization.value; }
            }
            internal string Polarized
            {
                get { return m_polarized.ToString(); }
            }
            internal double PolarizedValue
            {
                get { return m_polarized.value; }
            }
            internal string Total
            {
                get { return m_total.ToString(); }
            }
            internal double TotalValue
            {
                get { return m_total.value; }
            }
            internal string Voltage
            {
                get { return m_voltage.ToString(); }
            }
            internal double VoltageValue
            {
                get { return m_voltage.value; }
            }
            internal string Current
            {
                get { return m_current.ToString(); }
            }
            internal double CurrentValue
            {
                get { return m_current.value; }
            }
            /// <summary>
            /// These setters change this struct in place, so they only stick when called on a
            /// variable, field or array element rather than on a copy; electricity calls them on
            /// brultech_data[ch], which writes into the array itself.
            /// </summary>
            internal void SetUtilization(double value, string unit)
            {
                m_utilization.value = value;
                m_utilization.unit = unit;
            }
            internal void SetPolarized(double value, string unit)
            {
                m_polarized.value = value;
                m_polarized.unit = unit;
            }
            internal void SetTotal(double value, string unit)
            {
                m_total.value = value;
                m_total.unit = unit;
            }
            internal void SetVoltage(double value, string unit)
            {
                m_voltage.value = value;
                m_voltage.unit = unit;
            }
            internal void SetCurrent(double value, string unit)
            {
                m_current.value = value;
                m_current.unit = unit;
            }
        }

        /// <summary>
        /// Holds a number or a text reading plus a unit; whichever of value or svalue was set last
        /// decides which one ToString shows.
        /// </summary>
        public struct ModuleValue
        {
            double m_value_d;
            string m_value_s;
            string m_unit;
            bool m_is_double;
            public double value
            {
                get { return m_value_d; }
                // Setting the number marks the reading as numeric for ToString.
                set { m_value_d = value; m_is_double = true; }
            }
            public string unit
            {
                get { return m_unit; }
                set { m_unit = value; }
            }
            public string svalue
            {
                get { return m_value_s; }
                // Setting text marks the reading as text, but the old double stays in m_value_d
                // and value still returns it.
                set { m_value_s = value; m_is_double = false; }
            }
            /// <summary>
            /// For example, value 72.5 with unit "F" gives "72.5F". A never-set struct has
            /// m_is_double false and null strings, and concatenating two nulls gives "".
            /// </summary>
            public override string ToString()
            {
                if (m_is_double == true)
                { return m_value_d.ToString() + m_unit; }
                else
                { return m_value_s + m_unit; }
            }
        }

        /// <summary>
        /// Thermostat readings in the raw form that node.Status passes in: temperature and the
        /// three set points are halved when read, while humidity, mode and fan are kept as given.
        /// </summary>
        public class thermostat
        {
            double th_temp;
            /// <summary>
            /// Last raw temperature as passed to Temperature, before halving.
            /// </summary>
            double th_value;
            double th_setpoint;
            double th_heatsetpoint;
            double th_coolsetpoint;
            double th_humidity;
            int th_mode;
            int th_fan;
            int th_heat_cool_call;
            bool th_primary;
            string th_heat_address;
            string th_cool_address;
            string th_off_address;

            public thermostat()
            {
                th_temp = 0.0;
                th_value = 0.0;
                th_setpoint = 0.0;
                th_heatsetpoint = 0.0;
                th_coolsetpoint = 0.0;
                th_humidity = 0.0;
                th_mode = 0;
                th_fan = 0;
                th_heat_cool_call = 0;
                th_primary = false;
                th_heat_address = "";
                th_cool_address = "";
                th_off_address = "";
            }

            public double Temperature
            {
                get { return th_temp; }
                // Halving happens on write here: raw 144 stores th_value 144 and th_temp 72, and
                // the getter returns 72.
                set { th_value = value; th_temp = th_value / 2.0; }
            }
            public double Humidity
            {
                get { return th_humidity; }
                set { th_humidity = value; }
            }
            public double SetPoint
            {
                // Stored raw and halved on read: setting 150 reads back 75. The heat and cool set
                // points below behave the same way.
                get { return th_setpoint / 2.0; }
                set { th_setpoint = value; }
            }
            public double HeatSetPoint
            {
                get { return th_heatsetpoint / 2.0; }
                set { th_heatsetpoint = value; }
            }
            public double CoolSetPoint
            {
                get { return th_coolsetpoint / 2.0; }
                set { th_coolsetpoint = value; }
            }
            /// <summary>
            /// Mode code; codes 0 through 7 have names in ModeName.
            /// </summary>
            public int Mode
            {
                get { return th_mode; }
                set { th_mode = value; }
            }
            public string ModeName
            {
                get
                {
                    switch (th_mode)
                    {
                        case 0: return "Off";
                        case 1: return "Heat";
                        case 2: return "Cool";
                        case 3: return "Auto";
                        case 4: return "Fan";
                        case 5: return "Pgrm Auto";
                        case 6: return "Pgrm Heat";
                        case 7: return "Pgrm Cool";
                        // A code outside 0–7, for example 9, gives "Unknown [9]".
                        default: return "Unknown [" + th_mode.ToString() + "]";
                    }
                }
            }
            public int Fan
            {
                get { return th_fan; }
                set { th_fan = value; }
            }
            /// <summary>
            /// Shown by node.ToString in place of the reading when the thermostat entry is not
            /// primary.
            /// </summary>
            public int HeatCoolState
            {
                get { return th_heat_cool_call; }
                set { th_heat_cool_call = value; }
            }
            /// <summary>
            /// Set by SetType from the address; node.Capability accepts nonzero capabilities only
            /// while this is true.
            /// </summary>
            public bool Primary
            {
                get { return th_primary; }
                set { th_primary = value; }
            }
            public string HeatAddress
            {
                get { return th_heat_address; }
                set { th_heat_address = value; }
            }
            public string CoolAddress
            {
                get { return th_cool_address; }
                set { th_cool_address = value; }
            }
            public string OffAddress
            {
                get { return th_off_address; }
                set { th_off_address = value; }
            }
        }

        /// <summary>
        /// Weather readings in a 22-slot table indexed 1 to 21, with slot 0 unused. Slots 13, 14
        /// and 16 hold text, the rest hold numbers, and each slot has an optional unit and a fixed
        /// label.
        /// </summary>
        public class weatherbug
        {
            /// <summary>
            /// Highest valid index; the arrays are one larger, so index 21 fits.
            /// </summary>
            const int MAXVALUES = 21;
            ModuleValue[] m_data;
            string[] m_labels;

            public weatherbug()
            {
                m_data = new ModuleValue[22];
                m_labels = new string[22];
                m_labels[0] = "";
                m_labels[1] = "Temperature";
                m_labels[2] = "High temperature";
                m_labels[3] = "Low temperature";
                m_labels[4] = "Feels like";
                m_labels[5] = "Temperature rate";
                m_labels[6] = "Humidity";
                m_labels[7] = "Humidity rate";
                m_labels[8] = "Pressure";
                m_labels[9] = "Pressure rate";
                m_labels[10] = "Dew point";
                m_labels[11] = "Wind speed";
                m_labels[12] = "Average wind speed";
                m_labels[13] = "Wind direction";
                m_labels[14] = "Average wind direction";
                m_labels[15] = "Gust";
                m_labels[16] = "Gust direction";
                m_labels[17] = "Rain";
                m_labels[18] = "Light";
                m_labels[19] = "Light rate";
                m_labels[20] = "Rain rate";
                m_labels[21] = "Max rain rate";
            }

            public void SetValue(int index, string value)
            {
                // The three text slots skip parsing and the range check; their indexes are inside
                // the table anyway.
                if (index == 13 || index == 14 || index == 16)
                    m_data[index].svalue = value;
                else
                {
                    if (index > MAXVALUES)
                    {
                        isy_logger.WriteEntry("Invalid weather value index, " + index.ToString());
                        return;
                    }
                    // Double.Parse follows the current culture and throws FormatException on
                    // non-numeric text; nothing here catches it, so the caller gets the exception.
                    m_data[index].value = Double.Parse(value);
                }
            }
            public void SetUnit(int index, string unit)
            {
                // An index past the table is dropped without logging, unlike in SetValue.
                if (index > MAXVALUES)
                    return;
                m_data[index].unit = unit;
            }
            /// <summary>
            /// Returns the bare reading without its unit. For example, index 1 holding 72.5 gives
            /// "72.5", and an index past 21 gives "".
            /// </summary>
            public string GetValue(int index)
            {
                if (index > MAXVALUES)
                    return "";
                if (index == 13 || index == 14 || index == 16)
                    return m_data[index].svalue;
                else
                    return m_data[index].value.ToString();
            }
            /// <summary>
            /// The named properties below are fixed views onto the slots that SetValue fills:
            /// Temperature is slot 1, so SetValue(1, "70") and Temperature = 70 store the same
            /// reading.
            /// </summary>
            public double Temperature
            {
                get { return m_data[1].value; }
                set { m_data[1].value = value; }
            }
            /// <summary>
            /// Only the temperature unit has a setter here; every other unit can be set only
            /// through SetUnit.
            /// </summary>
            public string TemperatureUnit
            {
                get { return m_data[1].unit; }
                set { m_data[1].unit = value; }
            }
            public double TemperatureHigh
            {
                get { return m_data[2].value; }
                set { m_data[2].value = value; }
            }
            public string TemperatureHighUnit
            {
                get { return m_data[2].unit; }
            }
            public double TemperatureLow
            {
                get { return m_data[3].value; }
                set { m_data[3].value = value; }
            }
            public string TemperatureLowUnit
            {
                get { return m_data[3].unit; }
            }
            public double FeelsLike
            {
                get { return m_data[4].value; }
                set { m_data[4].value = value; }
            }
            public string FeelsLikeUnit
            {
                get { return m_data[4].unit; }
            }
            public double TemperatureRate
            {
                get { return m_data[5].value; }
                set { m_data[5].value = value; }
            }
            public string TemperatureRateUnit
            {
                get { return m_data[5].unit; }
            }
            public double Humidity
            {
                get { return m_data[6].value; }
                set { m_data[6].value = value; }
            }
            public string HumidityUnit
            {
                get { return m_data[6].unit; }
            }
            public double HumidityRate
            {
                get { return m_data[7].value; }
                set { m_data[7].value = value; }
            }
            public string HumidityRateUnit
            {
                get { return m_data[7].unit; }
            }
            public double Pressure
            {
                get { return m_data[8].value; }
                set { m_data[8].value = value; }
            }
            public string PressureUnit
            {
                get { return m_data[8].unit; }
            }
            public double PressureRate
            {
                get { return m_data[9].value; }
                set { m_data[9].value = value; }
            }
            public string PressureRateUnit
            {
                get { return m_data[9].unit; }
            }
            public double DewPoint
            {
                get { return m_data[10].value; }
                set { m_data[10].value = value; }
            }
            public string DewPointUnit
            {
                get { return m_data[10].unit; }
            }
            public double WindSpeed
            {
                get { return m_data[11].value; }
                set { m_data[11].value = value; }
            }
            public string WindSpeedUnit
            {
                get { return m_data[11].unit; }
            }
            public double AvgWindSpeed
            {
                get { return m_data[12].value; }
                set { m_data[12].value = value; }
            }
            public string AvgWindSpeedUnit
            {
                get { return m_data[12].unit; }
            }
            /// <summary>
            /// Text slot 13; setting it through this property or through SetValue(13, ...) is the
            /// same write.
            /// </summary>
            public string WindDirection
            {
                get { return m_data[13].svalue; }
                set { m_data[13].svalue = value; }
            }
            public string WindDirectionUnit
            {
                get { return m_data[13].unit; }
            }
            public string AvgWindDirection
            {
                get { return m_data[14].svalue; }
                set { m_data[14].svalue = value; }
            }
            public string AvgWindDirectionUnit
            {
                get { return m_data[14].unit; }
            }
            public double Gust
            {
                get { return m_data[15].value; }
                set { m_data[15].value = value; }
            }
            public string GustUnit
            {
                get { return m_data[15].unit; }
            }
            public string GustDirection
            {
                get { return m_data[16].svalue; }
                set { m_data[16].svalue = value; }
            }
            public string GustDirectionUnit
            {
                get { return m_data[16].unit; }
            }
            public double Rain
            {
                get { return m_data[17].value; }
                set { m_data[17].value = value; }
            }
            public string RainUnit
            {
                get { return m_data[17].unit; }
            }
            public double Light
            {
                get { return m_data[18].value; }
                set { m_data[18].value = value; }
            }
            public string LightUnit
            {
                get { return m_data[18].unit; }
            }
            public double LightRate
            {
                get { return m_data[19].value; }
                set { m_data[19].value = value; }
            }
            public string LightRateUnit
            {
                get { return m_data[19].unit; }
            }
            public double RainRate
            {
                get { return m_data[20].value; }
                set { m_data[20].value = value; }
            }
            public string RainRateUnit
            {
                get { return m_data[20].unit; }
            }
            public double MaxRainRate
            {
                get { return m_data[21].value; }
                set { m_data[21].value = value; }
            }
            public string MaxRainRateUnit
            {
                get { return m_data[21].unit; }
            }
            /// <summary>
            /// Index 0 and anything past 21 give "", so slot 0's empty label is never returned
            /// through here.
            /// </summary>
            public string Label(int index)
            {
                if (index <= 0 || index > MAXVALUES)
                    return "";
                else
                    return m_labels[index];
            }
        }

        /// <summary>
        /// Meter-wide totals plus per-channel readings. Each per-channel call checks ch against
        /// channels; when the check fails, setters do nothing, numeric getters fall back to a
        /// meter-wide figure, and string getters return "".
        /// </summary>
        public class electricity
        {
            private double total;
            private double watts;
            private double volts;
            private double current;
            private double base_price;
            private double current_price;
            private BrultechData[] brultech_data;
            /// <summary>
            /// Highest valid channel number; brultech_data always has channels + 1 slots.
            /// </summary>
            private int channels;

            public electricity()
            {
                total = 0.0;
                watts = 0.0;
                volts = 0.0;
                current = 0.0;
                base_price = 0.0;
                current_price = 0.0;
                // Ten channels by default give an eleven-slot array, so channels 0 to 10 pass the
                // checks below.
                channels = 10;
                brultech_data = new BrultechData[channels + 1];
            }
            /// <summary>
            /// Array.Resize keeps the readings in slots that survive: going from 10 to 4 keeps
            /// slots 0–4 and drops 5–10. Setting 0 leaves one slot, and every per-channel call then
            /// takes the fallback path.
            /// </summary>
            public int Channels
            {
                get { return channels; }
                // The channel array is resized to keep one slot per channel, plus slot 0.
                set { channels = value; Array.Resize(ref brultech_data, channels + 1); }
            }
            public void SetUtilization(int ch, double value, string unit)
            {
                // With 10 channels, ch 11 is ignored, while ch 10 writes the last slot.
                if (channels <= 0 || channels < ch)
                    return;
                brultech_data[ch].SetUtilization(value, unit);
            }
            public double GetUtilization(int ch)
            {
                // When the check fails, the meter-wide Watts figure is returned instead of a
                // channel value.
                if (channels <= 0 || channels < ch)
                    return watts;
                return brultech_data[ch].UtilizationValue;
            }
            public string GetUtilizationString(int ch)
            {
                if (channels <= 0 || channels < ch)
                    return "";
                return brultech_data[ch].Utilization;
            }
            public void SetPolarized(int ch, double value, string unit)
            {
                if (channels <= 0 || channels < ch)
                    return;
                brultech_data[ch].SetPolarized(value, unit);
            }
            public double GetPolarized(int ch)
            {
                // Polarized readings also fall back to Watts, not to a separate figure.
                if (channels <= 0 || channels < ch)
                    return watts;
                return brultech_data[ch].PolarizedValue;
            }
            public string GetPolarizedString(int ch)
            {
                if (channels <= 0 || channels < ch)
                    return "";
                return brultech_data[ch].Polarized;
            }
            public void SetTotal(int ch, double value, string unit)
            {
                if (channels <= 0 || channels < ch)
                    return;
                brultech_data[ch].SetTotal(value, unit);
            }
            public double GetTotal(int ch)
            {
                // Falls back to the meter-wide Total.
                if (channels <= 0 || channels < ch)
                    return total;
                return brultech_data[ch].TotalValue;
            }
            public string GetTotalString(int ch)
            {
                if (channels <= 0 || channels < ch)
                    return "";
                return brultech_data[ch].Total;
            }
            public void SetVoltage(int ch, double value, string unit)
            {
                if (channels <= 0 || channels < ch)
                    return;
                brultech_data[ch].SetVoltage(value, unit);
            }
            public double GetVoltage(int ch)
            {
                // Falls back to the meter-wide Volts.
                if (channels <= 0 || channels < ch)
                    return volts;
                return brultech_data[ch].VoltageValue;
            }
            public string GetVoltageString(int ch)
            {
                if (channels <= 0 || channels < ch)
                    return "";
                return brultech_data[ch].Voltage;
            }
            public void SetCurrent(int ch, double value, string unit)
            {
                if (channels <= 0 || channels < ch)
                    return;
                brultech_data[ch].SetCurrent(value, unit);
            }
            public double GetCurrent(int ch)
            {
                // Falls back to the meter-wide figure that Amps exposes.
                if (channels <= 0 || channels < ch)
                    return current;
                return brultech_data[ch].CurrentValue;
            }
            public string GetCurrentString(int ch)
            {
                if (channels <= 0 || channels < ch)
                    return "";
                return brultech_data[ch].Current;
            }
            /// <summary>
            /// Meter-wide figures: node.ToString shows Total with "W", OnLevelStr shows Volts, and
            /// RampRateStr shows Amps.
            /// </summary>
            public double Total
            {
                get { return total; }
                set { total = value; }
            }
            public double Watts
            {
                get { return watts; }
                set { watts = value; }
            }
            public double Volts
            {
                get { return volts; }
                set { volts = value; }
            }
            public double Amps
            {
                get { return current; }
                set { current = value; }
            }
            public double BasePrice
            {
                get { return base_price; }
                set { base_price = value; }
            }
            public double CurrentPrice
            {
                get { return current_price; }
                set { current_price = value; }
            }
        }

        /// <summary>
        /// One group member link as stored by node.Add, holding the member address, on level and
        /// ramp rate; IsMember, Members and MemberLevel read only Address and OnLevel.
        /// </summary>
        class profile
        {
            string m_address;
            bool s_ol;
            bool s_rr;
            int m_ol;
            int m_rr;

            /// <summary>
            /// Sets both flags to true; the five-argument form takes the flags from the caller.
            /// </summary>
            public profile(string address, int ol, int rr)
            {
                m_address = address;
                m_ol = ol;
                m_rr = rr;
                s_ol = true;
                s_rr = true;
            }
            public profile(string address, int ol, int rr, bool o, bool r)
            {
                m_address = address;
                m_ol = ol;
                m_rr = rr;
                s_ol = o;
                s_rr = r;
            }

            public string Address
            {
                get { return m_address; }
            }
            public int OnLevel
            {
                get { return m_ol; }
            }
        }

        #endregion
        /// <summary>
        /// Reading gives the parsed short name, not the string that was assigned. Writing stores
        /// the raw string and splits it with the current delimiter: with '/', "Up / Kitchen /
        /// Light" reads back as "Light".
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                m_isy_name = value;
                ParseName(m_delimiter);
            }
        }
        /// <summary>
        /// Display name with capability name
        /// </summary>
        public string DisplayName
        {
            // Climate entries get a suffix for the current capability: "Hall" on the set point
            // capability shows as "Hall - SP", and every other category shows the bare name.
            get { return m_name + CapabilityName; }
        }
        /// <summary>
        /// Joins the non-empty parts, outermost first: parent folder "House", folder "Lights",
        /// location "Kitchen" and name "Light" give "House/Lights/Kitchen/Light".
        /// </summary>
        public string FullName
        {
            get
            {
                string name = "";
                if (m_parent_folder != "")
                    name = name + m_parent_folder + "/";
                if (m_folder != "")
                    name = name + m_folder + "/";
                // Location parts are left out when the delimiter is (char)0, even if Location or
                // Location2 were set directly.
                if (m_location2 != "" && m_delimiter != (char)0)
                    name = name + m_location2 + "/";
                if (m_location != "" && m_delimiter != (char)0)
                    name = name + m_location + "/";
                name += m_name;
                return name;
            }
        }
        public string Address
        {
            get { return m_address; }
            set { m_address = value; }
        }
        /// <summary>
        /// Gets the current capability status.
        /// </summary>
        public string Status
        {
            // Reads the current capability's slot; a slot that was never written gives null,
            // except slot 0, which starts as "0".
            get { return m_st[m_capability]; }
            set
            {
                // A capability past the array end, for example 7 on a six-slot primary thermostat,
                // is logged and reset to 0, so this write and later reads use slot 0.
                if (m_capability >= m_st.Length)
                {
                    isy_logger.WriteEntry("Trying to set a device capability that doesn't exist.");
                    isy_logger.WriteEntry("  capability = " + m_capability.ToString());
                    m_capability = 0;
                }
                // Set before parsing, so the entry counts as configured even if parsing below
                // fails.
                m_configured = true;
                if (category == insteon_type_t.TYPE_CLIMATE)
                {
                    try
                    {
                        if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_TEMPERATURE)
                        {
                            // The thermostat halves raw temperature, so "144" stores "72" in m_st
                            // and 72 in m_value.
                            Thermostat.Temperature = Double.Parse(value);
                            m_st[m_capability] = Thermostat.Temperature.ToString();
                            // Convert.ToInt32 rounds halves to the even neighbour, so 72.5 becomes
                            // 72 and 73.5 becomes 74.
                            m_value[m_capability] = Convert.ToInt32(Thermostat.Temperature);
                        }
                        else if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_SETPOINT)
                        {
                            // The set point is stored raw and read back halved, so "150" gives
                            // "75" and 75.
                            Thermostat.SetPoint = Double.Parse(value);
                            m_st[m_capability] = Thermostat.SetPoint.ToString();
                            m_value[m_capability] = Convert.ToInt32(Thermostat.SetPoint);
                        }
                        else if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_HUMIDITY)
                        {
                            // Humidity is not scaled, so "45" stores "45" and 45.
                            Thermostat.Humidity = Double.Parse(value);
                            m_st[m_capability] = Thermostat.Humidity.ToString();
                            m_value[m_capability] = Convert.ToInt32(Thermostat.Humidity);
                        }
                        else if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_HEATSETPOINT)
                        {
                            Thermostat.HeatSetPoint = Double.Parse(value);
                            m_st[m_capability] = Thermostat.HeatSetPoint.ToString();
                            m_value[m_capability] = Convert.ToInt32(Thermostat.HeatSetPoint);
                        }
                        else if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_COOLSETPOINT)
                        {
                            Thermostat.CoolSetPoint = Double.Parse(value);
                            m_st[m_capability] = Thermostat.CoolSetPoint.ToString();
                            m_value[m_capability] = Convert.ToInt32(Thermostat.CoolSetPoint);
                        }
                        else if (m_capability == (int)isy_thermostat_cap_t.ISY_TH_MODE)
                        {
                            // The text slot gets the mode name and the integer slot gets the code,
                            // so "2" gives "Cool" and 2.
                            Thermostat.Mode = Int32.Parse(value);
                            m_st[m_capability] = Thermostat.ModeName;
                            m_value[m_capability] = Thermostat.Mode;
                        }
                    }
                    catch
                    {
                        // A parse failure leaves the slot as it was, but m_configured and the
                        // timestamp still change.
                        isy_logger.WriteEntry("node: Failed to parse " + value);
                    }
                }
                else
                {
                    // For other categories the raw text is kept, and its integer form is best
                    // effort: "255" gives 255, while "On" or "" gives 0.
                    m_st[m_capability] = value;
                    try
                    {
                        // Capability returns m_capability, so this parses the slot just written.
                        m_value[m_capability] = Int32.Parse(m_st[Capability]);
                    }
                    catch
                    {
                        m_value[m_capability] = 0;
                    }
                }
                // Updated on every call, including calls whose parse failed.
                m_timestamp = DateTime.Now;
            }
        }
        /// <summary>
        /// Gets int value of current capability.
        /// </summary>
        public int CurrentValue
        {
            // Integer form of the current capability's status; it is 0 for a slot that was never
            // written.
            get { return m_value[m_capability]; }
        }
        /// <summary>
        /// Writes the raw value, while reads are halved and then truncated: setting 150 reads back
        /// 75, and raw 145 reads back 72 (72.5 cast to int).
        /// </summary>
        public int SetPoint
        {
            get { return (int)Thermostat.SetPoint; }
            set { Thermostat.SetPoint = value; }
        }
        /// <summary>
        /// Humidity is not scaled; the int cast truncates, so 45.7 reads as 45.
        /// </summary>
        public int Humidity
        {
            get { return (int)Thermostat.Humidity; }
            set { Thermostat.Humidity = value; }
        }
        public int ThermostatMode
        {
            get { return Thermostat.Mode; }
            set { Thermostat.Mode = value; }
        }
        public int FanMode
        {
            get { return Thermostat.Fan; }
            set { Thermostat.Fan = value; }
        }
        /// <summary>
        /// Only the exact lowercase "on" gives "enabled"; "On", "ON" or anything else gives
        /// "disabled".
        /// </summary>
        public string ProgramState
        {
            get { return m_pgm_state; }
            set
            {
                if (value == "on")
                    m_pgm_state = "enabled";
                else
                    m_pgm_state = "disabled";
            }
        }
        /// <summary>
        /// Also set to true by every Status write.
        /// </summary>
        public bool Configured
        {
            get { return m_configured; }
            set { m_configured = value; }
        }
        public int OnLevel
        {
            get { return m_on_level; }
            set { m_on_level = value; }
        }
        /// <summary>
        /// Reads and writes a static flag, so the last write from any node decides how CompareTo
        /// orders all nodes.
        /// </summary>
        public bool LocationCompare
        {
            get { return m_location_compare; }
            set { m_location_compare = value; }
        }
        /// <summary>
        /// Get formatted string based on node type.
        /// </summary>
        public string OnLevelStr
        {
            get
            {
                string retval = "";
                // Chooses the format by category: climate shows "72 F" for level 72, weather
                // modules show the high temperature with its unit, and energy modules show Volts.
                switch (Category)
                {
                    case insteon_type_t.TYPE_CLIMATE:
                        retval = m_on_level + " F";
                        break;
                    case insteon_type_t.TYPE_CONTROLLER:
                    case insteon_type_t.TYPE_IRRIGATION:
                    case insteon_type_t.TYPE_PROGRAM:
                        retval = "N/A";
                        break;
                    case insteon_type_t.TYPE_WEATHER_MOD:
                        retval = Weather.TemperatureHigh.ToString() + Weather.TemperatureHighUnit;
                        break;
                    case insteon_type_t.TYPE_ENERGY_MOD:
                        retval = ElectricMeter.Volts.ToString();
                        break;
                    case insteon_type_t.TYPE_DIMMER:
                    case insteon_type_t.TYPE_RELAY:
                    case insteon_type_t.TYPE_SCENE:
                    case insteon_type_t.TYPE_KEYPAD:
                    case insteon_type_t.TYPE_KEYPAD_RELAY:
                    case insteon_type_t.TYPE_SECURITY:
                    case insteon_type_t.TYPE_X10:
                    case insteon_type_t.TYPE_A10:
                        // 0.39215686 is about 100/255, so level 255 shows "100%", 128 shows "50%"
                        // (50.196 rounded) and 1 shows "0%".
                        retval = ((int)Math.Round(m_on_level * 0.39215686)).ToString() + "%";
                        break;
                    default:
                        retval = m_on_level.ToString();
                        break;
                }
                return retval;
            }
        }
        /// <summary>
        /// Gets the ramp rate.
        /// </summary>
        public int RampRate
        {
            get { return m_ramp_rate; }
            set { m_ramp_rate = value; }
        }
        /// <summary>
        /// Get formatted string based on node type.
        /// </summary>
        public string RampRateStr
        {
            get
            {
                string retval = "";
                // Same shape as OnLevelStr, but switch-like categories show the raw number;
                // weather shows the low temperature and energy shows Amps.
                switch (Category)
                {
                    case insteon_type_t.TYPE_CLIMATE:
                        retval = m_ramp_rate + " F";
                        break;
                    case insteon_type_t.TYPE_CONTROLLER:
                    case insteon_type_t.TYPE_IRRIGATION:
                    case insteon_type_t.TYPE_PROGRAM:
                        retval = "N/A";
                        break;
                    case insteon_type_t.TYPE_WEATHER_MOD:
                        retval = Weather.TemperatureLow.ToString() + Weather.TemperatureLowUnit;
                        break;
                    case insteon_type_t.TYPE_ENERGY_MOD:
                        retval = ElectricMeter.Amps.ToString();
                        break;
                    case insteon_type_t.TYPE_DIMMER:
                    case insteon_type_t.TYPE_RELAY:
                    case insteon_type_t.TYPE_SCENE:
                    case insteon_type_t.TYPE_KEYPAD:
                    case insteon_type_t.TYPE_KEYPAD_RELAY:
                    case insteon_type_t.TYPE_SECURITY:
                        retval = m_ramp_rate.ToString();
                        break;
                    default:
                        retval = m_ramp_rate.ToString();
                        break;
                }
                return retval;
            }
        }
        /// <summary>
        /// Gets or sets the ISY node-definition type.
        /// </summary>
        public string Type
        {
            get { return m_type; }
            // Every write reruns SetType, so the category, and for climate types the capability
            // arrays, follow the latest type; setting Address later does not re-evaluate the
            // thermostat role.
            set
            {
                m_type = value;
                SetType();
            }
        }
        /// <summary>
        /// Read-only; the only way to change it is to assign Type.
        /// </summary>
        public insteon_type_t Category
        {
            get { return category; }
        }
        /// <summary>
        /// Gets or sets the ElkID if this node maps to an Elk Zone or Unit
        /// </summary>
        public string ElkID
        {
            // Shares storage with Key, so writing either one changes both.
            get { return m_elk_id; }
            set { m_elk_id = value; }
        }
        public string Group
        {
            get { return m_group; }
            set { m_group = value; }
        }
        public int Flag
        {
            get { return m_flag; }
            set { m_flag = value; }
        }
        /// <summary>
        /// Another name for the same field as ElkID.
        /// </summary>
        public string Key
        {
            get { return m_elk_id; }
            set { m_elk_id = value; }
        }
        /// <summary>
        /// Gets and sets the number of capabilities for this device.
        /// </summary>
        public int Capabilities
        {
            // Changes only the count that MatchID scans; the arrays themselves are sized by the
            // constructors or by InitializeCapabilities.
            get { return m_capabilities; }
            set { m_capabilities = value; }
        }
        /// <summary>
        /// Gets and sets the current capability for this device.
        /// </summary>
        public int Capability
        {
            get { return m_capability; }
            // Stays at 0 unless Thermostat.Primary is set, which SetType does only for climate
            // types whose address ends in "1". No range check happens here; the Status setter
            // handles a capability past the array end.
            set
            {
                if (Thermostat.Primary)
                    m_capability = value;
                else
                    m_capability = 0;
            }
        }
        /// <summary>
        /// Suffix that DisplayName appends; it is empty for every non-climate category and for the
        /// temperature capability.
        /// </summary>
        string CapabilityName
        {
            get
            {
                switch (Category)
                {
                    case insteon_type_t.TYPE_CLIMATE:
                        switch ((isy_thermostat_cap_t)m_capability)
                        {
                            case isy_thermostat_cap_t.ISY_TH_TEMPERATURE:
                                return "";
                            case isy_thermostat_cap_t.ISY_TH_SETPOINT:
                                return " - SP";
                            case isy_thermostat_cap_t.ISY_TH_HEATSETPOINT:
                                return " - HSP";
                            case isy_thermostat_cap_t.ISY_TH_COOLSETPOINT:
                                return " - CSP";
                            case isy_thermostat_cap_t.ISY_TH_HUMIDITY:
                                return " - HUM";
                            case isy_thermostat_cap_t.ISY_TH_MODE:
                                return " - Mode";
                            default: return "";
                        }
                }
                return "";
            }
        }
        /// <summary>
        /// Gets or sets the ID of current capability.
        /// </summary>
        public int ID
        {
            // Reads and writes the id slot of the current capability, so change Capability first
            // to reach another slot.
            get { return m_id[m_capability]; }
            set { m_id[m_capability] = value; }
        }
        public string Location
        {
            get { return m_location; }
            set { m_location = value; }
        }
        public string Location2
        {
            get { return m_location2; }
            set { m_location2 = value; }
        }
        public string ParentFolder
        {
            get { return m_parent_folder; }
            set { m_parent_folder = value; }
        }
        public string Folder
        {
            get { return m_folder; }
            set { m_folder = value; }
        }
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        public int index
        {
            get { return m_index; }
            set { m_index = value; }
        }
        /// <summary>
        /// Gets string for displaying info tool tips.
        /// </summary>
        public string Info
        {
            get
            {
                // Built from the raw status text of the current capability, not from the formatted
                // ToString output.
                if (m_group != "")
                    return m_name + "{" + m_group + ") " + m_address + " " + m_st[m_capability];
                else
                    return m_name + " " + m_address + " " + m_st[m_capability];
            }
        }
        /// <summary>
        /// Gets time of last status update.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return m_timestamp; }
        }
        /// <summary>
        /// A fresh node scans only slot 0, which holds 0, so MatchID(0) is true; a primary
        /// thermostat scans slots 0 to 5.
        /// </summary>
        public bool MatchID(int id)
        {
            for (int i = 0; i < m_capabilities; i++)
            {
                if (m_id[i] == id)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Add address to group associated with group identified by Name.
        /// </summary>
        /// <param name="value">group node name</param>
        /// <param name="ol">onlevel</param>
        /// <param name="rr">ramp rate</param>
        public void Add(string value, int ol, int rr)
        {
            // Adds a link without checking for duplicates; the lookups below stop at the first
            // matching address.
            profile d = new profile(value, ol, rr);
            m_links.Add(d);
        }
        public bool match(string value)
        {
            try
            {
                // The name is compared with both sides uppercased, so "kitchen" matches "Kitchen".
                if (value.ToUpper() == m_name.ToUpper())
                    return true;
            }
            catch { isy_logger.WriteEntry("match: name matching failure"); }
            try
            {
                // Only the argument is uppercased, so a stored address matches only if it is
                // already in uppercase. An exception, such as one from a null argument, is logged
                // in each block and counts as no match.
                if (value.ToUpper() == m_address)
                    return true;
            }
            catch { isy_logger.WriteEntry("match: address matching failure"); }

            return false;
        }
        public bool IsMember(string addr)
        {
            // Address comparison is exact and case-sensitive.
            foreach (profile p in m_links)
            {
                if (p.Address == addr)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Addresses come back in the order Add was called, with duplicates repeated; with no links
        /// the result is an empty array rather than null.
        /// </summary>
        public string[] Members()
        {
            int index = 0;
            if (m_links.Count > 0)
            {
                string[] x = new string[m_links.Count];
                foreach (profile p in m_links)
                {
                    x[index++] = p.Address;
                }
                return x;
            }
            else
                return new string[0];
        }
        /// <summary>
        /// Gives the on level of the first link with this address, or -1 when there is none.
        /// </summary>
        public int MemberLevel(string addr)
        {
            foreach (profile p in m_links)
            {
                if (p.Address == addr)
                    return p.OnLevel;
            }
            return -1;
        }
        #region override functions
        /// <summary>
        /// ==, != and Equals all compare the per-instance hash. A null node equals only null.
        /// </summary>
        public static bool operator ==(node lhs, node rhs)
        {
            // Two nulls are equal, and one null against a node is unequal.
            if ((object)lhs == null || (object)rhs == null)
                return (object)lhs == (object)rhs;
            // Each instance gets its own counter value, so two distinct nodes with identical
            // fields still compare unequal.
            if (lhs.GetHashCode() == rhs.GetHashCode())
                return true;
            else
                return false;
        }
        public static bool operator !=(node lhs, node rhs)
        {
            // Mirrors operator == case by case.
            if ((object)lhs == null || (object)rhs == null)
                return (object)lhs != (object)rhs;
            if (lhs.GetHashCode() == rhs.GetHashCode())
                return false;
            else
                return true;
        }
        public override bool Equals(object obj)
        {
            // A null, a different type, or even a subclass instance falls back to object.Equals,
            // which compares references.
            if (obj == null || obj.GetType().Equals(this.GetType()) == false)
                return base.Equals(obj);

            node item = obj as node;
            if ((object)item == null)
                return base.Equals(obj);

            // Compares the stored counter values, the same test that operator == uses.
            return item.GetHashCode() == this.m_hash;
        }
        public override int GetHashCode()
        {
            // m_hash is assigned only in the constructors, so the value stays fixed while the node
            // sits in a Hashtable or Dictionary.
            return m_hash;
        }
        public override string ToString()
        {
            string retval = "";
            int temp1;
            // Formats the current capability's status according to category.
            switch (Category)
            {
                case insteon_type_t.TYPE_DIMMER:
                case insteon_type_t.TYPE_SCENE:
                case insteon_type_t.TYPE_KEYPAD:
                case insteon_type_t.TYPE_X10:
                case insteon_type_t.TYPE_A10:
                    // For dimmer-like categories, "0" shows "Off", "255" shows "On", and any other
                    // number shows a percentage.
                    if (m_st[m_capability] == "0")
                        retval = "Off";
                    else if (m_st[m_capability] == "255")
                        retval = "On";
                    else
                    {
                        temp1 = Int32.Parse(m_st[m_capability]);
                        // For example, "128" gives 128 × 0.39215686 = 50.196, which rounds to "Dim
                        // 50%".
                        temp1 = (int)Math.Round(temp1 * 0.39215686);
                        retval = "Dim " + temp1.ToString() + "%";
                    }
                    break;
                case insteon_type_t.TYPE_RELAY:
                case insteon_type_t.TYPE_IRRIGATION:
                case insteon_type_t.TYPE_KEYPAD_RELAY:
                    // Relay-like categories have no dim level, so any status other than "0" or
                    // "255" shows "Inval".
                    if (m_st[m_capability] == "0")
                        retval = "Off";
                    else if (m_st[m_capability] == "255")
                        retval = "On";
                    else
                        retval = "Inval";
                    break;
                case insteon_type_t.TYPE_PROGRAM:
                    // Four program status codes have fixed text; any other code is echoed back
                    // followed by " means?".
                    if (m_st[m_capability] == "21")
                        retval = "True";
                    else if (m_st[m_capability] == "22")
                        retval = "Running True";
                    else if (m_st[m_capability] == "31")
                        retval = "False";
                    else if (m_st[m_capability] == "33")
                        retval = "Running False";
                    else
                        retval = m_st[m_capability] + " means?";
                    break;
                case insteon_type_t.TYPE_CONTROLLER:
                case insteon_type_t.TYPE_BRIDGE:
                    retval = "N/A";
                    break;
                case insteon_type_t.TYPE_SECURITY:
                case insteon_type_t.TYPE_IO:
                case insteon_type_t.TYPE_EZIO8T:
                case insteon_type_t.TYPE_EZO4:
                case insteon_type_t.TYPE_EZIO2X4:
                case insteon_type_t.TYPE_EZIO8SA:
                    if (m_st[m_capability] == "0")
                        retval = "Off";
                    else if (m_st[m_capability] == "255")
                        retval = "On";
                    else
                        retval = "Inval";
                    break;
                case insteon_type_t.TYPE_WEATHER_MOD:
                    // Weather modules show the current temperature and its unit rather than the
                    // status text.
                    retval = Weather.Temperature.ToString() + Weather.TemperatureUnit;
                    break;
                case insteon_type_t.TYPE_ENERGY_MOD:
                    // Energy modules show the meter-wide Total followed by "W".
                    retval = ElectricMeter.Total.ToString() + "W";
                    break;
                case insteon_type_t.TYPE_FLEX_MOD:
                    retval = "false";
                    break;
                case insteon_type_t.TYPE_CLIMATE:
                    // A primary thermostat formats with "#.#", so 72.5 shows "72.5°" and 72 shows
                    // "72°"; a non-primary entry shows its HeatCoolState number instead.
                    switch ((isy_thermostat_cap_t)m_capability)
                    {
                        case isy_thermostat_cap_t.ISY_TH_TEMPERATURE:
                            if (Thermostat.Primary)
                            {
                                retval = Thermostat.Temperature.ToString("#.#") + "°";
                            }
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                        case isy_thermostat_cap_t.ISY_TH_HUMIDITY:
                            if (Thermostat.Primary)
                                retval = Thermostat.Humidity.ToString("#.#") + "%";
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                        case isy_thermostat_cap_t.ISY_TH_SETPOINT:
                            if (Thermostat.Primary)
                                retval = Thermostat.SetPoint.ToString("#.#") + "°";
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                        case isy_thermostat_cap_t.ISY_TH_HEATSETPOINT:
                            if (Thermostat.Primary)
                                retval = Thermostat.HeatSetPoint.ToString("#.#") + "°";
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                        case isy_thermostat_cap_t.ISY_TH_COOLSETPOINT:
                            if (Thermostat.Primary)
                                retval = Thermostat.CoolSetPoint.ToString("#.#") + "°";
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                        case isy_thermostat_cap_t.ISY_TH_MODE:
                            if (Thermostat.Primary)
                                retval = Thermostat.ModeName;
                            else
                                retval = Thermostat.HeatCoolState.ToString();
                            break;
                    }
                    break;
                case insteon_type_t.TYPE_NETWORK:
                    retval = "Available";
                    break;
                case insteon_type_t.TYPE_UNKNOWN:
                    // Returns the raw status and writes a log entry on every call.
                    retval = m_st[m_capability];
                    isy_logger.WriteEntry("ISY internal node " + Name + " (" + Address + ") type is set to unknown.");
                    break;

                default:
                    // Categories without a case, such as TYPE_SENSOR, TYPE_POOL_SPA and
                    // TYPE_DRAPES, return the raw status and log each time.
                    retval = m_st[m_capability];
                    isy_logger.WriteEntry("ISY internal error category " + Category.ToString() + " string converstion not defined.");
                    break;
            }
            return retval;
        }
        public int CompareTo(object obj)
        {
            if (obj is node)
            {
                node other = (node)obj;
                // String.Compare is culture-sensitive and case-sensitive. With the flag on, the
                // keys are location and name joined by a space, such as "Kitchen Light" against
                // "Hall Lamp". A null or non-node argument throws ArgumentException.
                if (m_location_compare)
                    return String.Compare(m_location + " " + m_name, other.Location + " " + other.Name);
                else
                    return String.Compare(m_name, other.Name);
            }
            else
                throw new ArgumentException("Object is not of type node.");
        }
        public int CompareToLoc(object obj)
        {
            if (obj is node)
            {
                node other = (node)obj;
                // Always uses the location key, whatever LocationCompare holds.
                return String.Compare(m_location + " " + m_name, other.Location + " " + other.Name);
            }
            else
                throw new ArgumentException("Object is not of type node.");
        }
        public string DeviceString()
        {
            string[] fields;
            int major;
            int minor;
            string version;

            // A type without a dot is treated as a scene before any field is parsed. A dotted type
            // must still have at least three fields, or the fields[2] parse below throws.
            if (!Type.Contains("."))
                return "Scene";
            // The type reads as category.subtype.version; the version field is parsed before the
            // lookup, so even a program or network type needs three fields here.
            fields = Type.Split('.');
            // The version number is split into nibbles: for "1.32.65", 65 is 0x41, which gives
            // major 4, minor 1 and " V4.1".
            major = (int.Parse(fields[2]) & 0xF0) >> 4;
            minor = int.Parse(fields[2]) & 0x0F;
            version = " V" + major.ToString() + "." + minor.ToString();

            // The lookup goes by category, then subtype. An unknown subtype gets the category's
            // generic text with the version and the subtype in parentheses, such as "(99)" for
            // "2.99.65".
            if (fields[0] == "0")
            {
                switch (fields[1])
                {
                    case "0": return "ControLinc 2430" + version;
                    case "4": return "ControLinc 2430" + version;
                    case "5": return "RemoteLinc 2440" + version;
                    case "6": return "Icon Tabletop Controller 2830" + version;
                    case "8": return "EZBridge/EZServer" + version;
                    case "9": return "SignaLinc RF Signal Enhancer 2442" + version;
                    case "10": return "Balboa Instrument's Poolux LCD Controller" + version;
                    case "11": return "Access Point 2443" + version;
                    case "12": return "IES Color Touchscreen" + version;
                    case "13": return "SmartLabs KeyFOB" + version;
                    default: return "Unknown control device" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "1")
            {
                switch (fields[1])
                {
                    case "0": return "LampLinc V2 2456D3" + version;
                    case "1": return "SwitchLinc V2 Dimmer 600W 2476D" + version;
                    case "2": return "In-LineLinc Dimmer 2475D" + version;
                    case "3": return "Icon Switch Dimmer 2876D" + version;
                    case "4": return "SwitchLinc V2 Dimmer 1000W 2476DH" + version;
                    case "5": return "KeypadLinc Dimmer Countdown Timer 2484DWH8" + version;
                    case "6": return "LampLinc 2-Pin 2456D2" + version;
                    case "7": return "Icon LampLinc V2 2-Pin 2856D2" + version;
                    case "8": return "SwitchLinc Dimmer count-down Timer 2484DWH8" + version;
                    case "9": return "KeypadLinc Dimmer 2486D" + version;
                    case "10": return "Icon In-Wall Controller 2886D" + version;
                    case "11": return "Access point LampLinc 2458D3" + version;
                    case "12": return "KeypadLinc Dimmer - 8 Button 2486DWH8" + version;
                    case "13": return "SocketLinc 2454D" + version;
                    case "15": return "LampLinc Dimmer, Dual-Band 2457D3" + version;
                    case "19": return "Icon SwitchLinc Dimmer 2676D-B" + version;
                    case "23": return "ToggleLinc Dimmer 2466D" + version;
                    case "24": return "Icon SL Dimmer Inline Companion 2474D" + version;
                    case "25": return "SwitchLinc 800W" + version;
                    case "26": return "In-LineLinc Dimmer with Sense 2475D2" + version;
                    case "27": return "KeypadLinc 6-button Dimmer 2486DWH6" + version;
                    case "28": return "KeypadLinc 8-button Dimmer 2486DWH8" + version;
                    case "29": return "SwitchLinc Dimmer 1200W 2476D" + version;
                    default: return "Unknown dimmer device" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "2")
            {
                switch (fields[1])
                {
                    case "5": return "KeypadLinc Relay 8-Button 2486SWH8" + version;
                    case "6": return "Outdoor ApplianceLinc 2456S3E" + version;
                    case "7": return "TimerLinc 2456S3" + version;
                    case "8": return "OutletLinc 2473S" + version;
                    case "9": return "ApplianceLinc 2456S3" + version;
                    case "10": return "SwitchLinc Relay 2476S" + version;
                    case "11": return "Icon On Off Switch 2876S" + version;
                    case "12": return "Icon Appliance Adapter 2856S3" + version;
                    case "13": return "ToggleLinc Relay 2466S" + version;
                    case "14": return "SwitchLinc Relay Countdown timer 2466ST" + version;
                    case "15": return "KeypadLinc On/Off Switch 2486SWH6" + version;
                    case "16": return "In-LineLinc Relay 2475D" + version;
                    case "17": return "EZSwitch30 (240v, 30A load controller)" + version;
                    case "18": return "Icon SL Relay Inline Companion" + version;
                    case "19": return "ICON SwitchLinc Relay 2676R-B" + version;
                    case "20": return "In-LineLinc Relay with Sense 2475S2" + version;
                    case "21": return "SwitchLinc Relay with Sense 2476S2" + version;
                    default: return "Unknown Lighing Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "3")
            {
                switch (fields[1])
                {
                    default: return "Network Bridge" + version;
                }
            }
            else if (fields[0] == "4")
            {
                switch (fields[1])
                {
                    case "0": return "EZFlora Sprinkler Controller" + version;
                    default: return "Irrigation Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "5")
            {
                switch (fields[1])
                {
                    case "0": return "Broan SMSC080 Exhaust Fan" + version;
                    case "1": return "Compacta EZTherm" + version;
                    case "2": return "Broan SMSC110 Exhaust Fan" + version;
                    case "3": return "INSTEON Thermostate Adapter 2441V" + version;
                    case "4": return "Compacta EZThermx Thermostat" + version;
                    case "5": return "Broan, Venmar, BEST Rangehoods" + version;
                    case "6": return "Broan SmartSense Make-up Damper" + version;
                    default: return "Climate Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "6")
            {
                switch (fields[1])
                {
                    case "0": return "Compacta EZPool" + version;
                    default: return "Pool & Spa Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "7")
            {
                switch (fields[1])
                {
                    case "0": return "INSTEON IOLinc 2450" + version;
                    case "1": return "Compacta EZSns1W Sensor Module" + version;
                    case "2": return "Compacta EZIO8T I/O Module" + version;
                    case "3": return "Compacta EZIO2x4 #5010D I/O Modle" + version;
                    case "4": return "Compacta EZIO8SA I/O Module" + version;
                    case "5": return "Compacta EZSnsRF #5010E RF Module" + version;
                    case "6": return "Compacta EZISnsRf Sensor Module" + version;
                    case "7": return "EZIO6I (6 input)" + version;
                    case "8": return "EZIO4O (4 output)" + version;
                    default: return "Sensor / Actuator" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "8")
            {
                switch (fields[1])
                {
                    default: return "Home Entertainment" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "9")
            {
                switch (fields[1])
                {
                    case "0": return "Compacta EZEnergy" + version;
                    case "1": return "OnSitePro Leak Detector" + version;
                    case "2": return "OnSitePro Control Valve" + version;
                    case "3": return "Energy Inc. TED 5000 MTU" + version;
                    case "4": return "Energy Inc. TED 5000 Gateway" + version;
                    case "5": return "Energy Inc. TED 5000 Gateway" + version;
                    case "6": return "Energy Inc. TED 3000 MTU" + version;
                    default: return "Energy Management" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "10")
            {
                switch (fields[1])
                {
                    default: return "Built-in Appliance Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "11")
            {
                switch (fields[1])
                {
                    default: return "Plumbing" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "12")
            {
                switch (fields[1])
                {
                    default: return "Communication" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "13")
            {
                switch (fields[1])
                {
                    default: return "Computer Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "14")
            {
                switch (fields[1])
                {
                    case "0": return "Somfy Drape Controller RF Bridge" + version;
                    default: return "Window Coverings" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "15")
            {
                switch (fields[1])
                {
                    case "0": return "Weiland Doors' Central Drive Controller" + version;
                    case "1": return "Weiland Doors' Secondary Drive" + version;
                    case "2": return "Weiland Doors' Assist Drive" + version;
                    case "3": return "Weiland Doors' Elevation Drive" + version;
                    default: return "Access Control" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "16")
            {
                switch (fields[1])
                {
                    case "0": return "First Alert ONELink RF Bridge" + version;
                    case "1": return "Motion Sensor 2420M" + version;
                    case "2": return "TriggerLinc 2421" + version;
                    default: return "Security" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "17")
            {
                switch (fields[1])
                {
                    default: return "Surveillance" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "18")
            {
                switch (fields[1])
                {
                    default: return "Automotive" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "19")
            {
                switch (fields[1])
                {
                    default: return "Pet Care" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "20")
            {
                switch (fields[1])
                {
                    default: return "Toys" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "21")
            {
                switch (fields[1])
                {
                    default: return "Timekeeping" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "22")
            {
                switch (fields[1])
                {
                    default: return "Holiday" + version + "(" + fields[1] + ")";
                }
            }
            else if (fields[0] == "100")
            {
                // Program types return fixed text without the version suffix.
                return "Program";
            }
            else if (fields[0] == "113")
            {
                switch (fields[1])
                {
                    case "1": return "Generic X10 device";
                    case "2": return "Generic A10 device";
                    case "3": return "120/208VAC Split-Single Phase Coupler Repeater";
                    case "4": return "120/240VAC Split-Single Phase Coupler Repeater";
                    case "5": return "240/415VAC Split-Single Phase Coupler Repeater";
                    case "6": return "120/240VAC Split Single Phase High Leg Delta Coupler-Repeater";
                    case "7": return "277/480VAC Split-Single Phase Coupler Repeater";
                    case "8": return "120/208VAC 30A Box Mount Receiver";
                    case "9": return "240VAC 50/60Hz Box Mount Receiver";
                    case "10": return "277/480VAC Box Mount Receiver";
                    case "11": return "120VAC 300W Single Inductive Dimmer with Multi-Tap Feature";
                    case "12": return "120VAC 20A Isolated Contact Relay Fixure Receiver";
                    case "13": return "208/240VAC 20A Isolated Contact Relay Fixure Receiver";
                    case "14": return "208/240VAC 20A Isolated Contact Relay Fixure Receiver DIN Rail";
                    case "15": return "277VAC 20A Isolated Contact Relay Fixure Receiver";
                    case "16": return "120VAC 20A Transceiver to Four 20A Relay Outputs";
                    case "17": return "240VAC 50Hz 20A Transceiver to Four 20A Relay Outputs";
                    case "18": return "277VAC 20A Transceiver to Four 20A Relay Outputs";
                    case "19": return "120VAC 20A Transceiver Single address to Four 20A Relay Outputs";
                    case "20": return "240VAC 20A Transceiver Single address to Four 20A Relay Outputs";
                    case "21": return "277VAC 20A Transceiver Single address to Four 20A Relay Outputs";
                    case "22": return "120VAC Dual Address Receiver to Two 20A Relay Pair Outputs";
                    case "23": return "120VAC 15A Plug-In Relay Receiver";
                    case "24": return "120VAC 20A Wall Switch Receiver";
                    case "25": return "240VAC 20A Wall Switch Receiver";
                    case "26": return "277VAC 20A Wall Switch Receiver";
                    case "27": return "120VAC 15A Wall Switch Receiver";
                    case "28": return "120VAC 6 Channel Dry Contact Interface Transmitter";
                    case "29": return "208/240VAC 6 Channel Dry Contact Interface Transmitter";
                    case "30": return "277VAC 6 Channel Dry Contact Interface Transmitter";
                    case "31": return "120VAC 8 Button Wall Mounted Transmitter/Controller";
                    case "32": return "208/240VAC 8 Button Wall Mounted Transmitter/Controller";
                    case "33": return "277VAC 8 Button Wall Mounted Transmitter/Controller";
                    case "34": return "120VAC 50Hz PCC Hotel Room Unitary HVAC Control";
                    case "35": return "240VAC 50Hz Hotel Room Unitary HVAC Control";
                    case "36": return "120VAC RS232 to A10 Powerline Control DB-9";
                    case "37": return "120VAC RS232 to A10 Powerline Control RJ";
                    case "38": return "240VAC RS232 to A10 Powerline Control";
                    case "39": return "230VAC 50/60Hz RS232 to A10 Powerline Control";
                    case "40": return "230VAC 50/60Hz RS232 to A10 Powerline Control";
                    case "41": return "230VAC 50/60Hz RS232 to A10 Powerline Control DB-9";
                    case "42": return "230VAC 50/60Hz RS232 to A10 Powerline Control RJ";
                    case "43": return "120VAC 2-Button Wall Mounted Transmitter with Multi-Tap Control";
                    case "44": return "227VAC 2-Button Wall Mounted Transmitter with Multi-Tap Control";
                    case "45": return "120VAC 8-Button Wall Mounted Transmitter";
                    case "46": return "208/240VAC 8-Button Wall Mounted Transmitter";
                    case "47": return "277VAC 8-Button Wall Mounted Transmitter";
                    // Unlisted subtypes in this category fall back to the generic first entry's
                    // text, with no version suffix.
                    default: return "Generic X10 device";
                }
            }
            else if (fields[0] == "500")
            {
                switch (fields[1])
                {
                    case "10": return "Electricity Meter";
                    case "11": return "WeatherBug";
                    case "6": return "Flex Your Power";
                    default: return "ISY Module";
                }
            }
            else if (fields[0] == "600")
            {
                return "NetworkResource";
            }
            else
                return m_type;
        }
        #endregion
        #region Local Functions
        public void ParseName(char dlim)
        {
            // The new delimiter is kept, so later Name writes and FullName use it.
            if (m_delimiter != dlim)
                m_delimiter = dlim;
            // With delimiter (char)0, or when the raw name lacks the delimiter, only m_name
            // changes; the location fields keep whatever they held.
            if (m_delimiter != (char)0 && m_isy_name.Contains(m_delimiter.ToString()))
            {
                string[] names = m_isy_name.Split(m_delimiter);
                if (names.Length > 2)
                {
                    // With '|', "Up | Kitchen | Light" gives name "Light", location "Kitchen" and
                    // location2 "Up"; parts after the third are dropped.
                    m_name = names[2].Trim();
                    m_location = names[1].Trim();
                    m_location2 = names[0].Trim();
                }
                else if (names.Length > 1)
                {
                    // Two parts, such as "Kitchen | Light", give location "Kitchen", and location2
                    // is cleared.
                    m_name = names[1].Trim();
                    m_location = names[0].Trim();
                    m_location2 = "";
                }
                else
                {
                    m_name = names[0].Trim();
                    m_location = "";
                    m_location2 = "";
                }
            }
            else
                m_name = m_isy_name;
        }
        public void SetType()
        {
            string[] fields;
            // An empty type, a single space, or a type without a dot all count as a scene before
            // any field is read.
            if (Type == "" || Type == " ")
            {
                category = insteon_type_t.TYPE_SCENE;
                return;
            }
            if (!Type.Contains("."))
            {
                category = insteon_type_t.TYPE_SCENE;
                return;
            }
            // Only the first two fields decide the category; the version field is not read here.
            fields = Type.Split('.');
            switch (fields[0])
            {
                case "0":
                    category = insteon_type_t.TYPE_CONTROLLER;
                    break;
                case "1":
                    // These dimmer subtypes are treated as keypads; every other subtype in this
                    // category is a dimmer.
                    if (fields[1] == "9" || fields[1] == "12" || fields[1] == "27" || fields[1] == "28" || fields[1] == "5")
                        category = insteon_type_t.TYPE_KEYPAD;
                    else
                        category = insteon_type_t.TYPE_DIMMER;
                    break;
                case "2":
                    if (fields[1] == "15")
                        category = insteon_type_t.TYPE_KEYPAD_RELAY;
                    else
                        category = insteon_type_t.TYPE_RELAY;
                    break;
                case "3":
                    category = insteon_type_t.TYPE_BRIDGE;
                    break;
                case "4":
                    category = insteon_type_t.TYPE_IRRIGATION;
                    break;
                case "5":
                    category = insteon_type_t.TYPE_CLIMATE;
                    // The thermostat role comes from the address: an address ending in "1" makes a
                    // primary entry with six capabilities, and any other address makes a secondary
                    // entry with one. Address therefore has to be assigned before Type.
                    if (m_address != "" && m_address.EndsWith("1"))
                    {
                        Thermostat.Primary = true;
                        InitializeCapabilities(6);
                    }
                    else
                    {
                        Thermostat.Primary = false;
                        InitializeCapabilities(1);
                    }
                    break;
                case "6":
                    category = insteon_type_t.TYPE_POOL_SPA;
                    break;
                case "7":
                    if (fields[1] == "0")
                        category = insteon_type_t.TYPE_IO;
                    else if (fields[1] == "2")
                        category = insteon_type_t.TYPE_EZIO8T;
                    else if (fields[1] == "3")
                        category = insteon_type_t.TYPE_EZIO2X4;
                    else if (fields[1] == "4")
                        category = insteon_type_t.TYPE_EZIO8SA;
                    else if (fields[1] == "8")
                        category = insteon_type_t.TYPE_EZO4;
                    else
                        category = insteon_type_t.TYPE_SENSOR;
                    break;
                case "8":
                    category = insteon_type_t.TYPE_AV;
                    break;
                case "9":
                    category = insteon_type_t.TYPE_ENERGY_MGMT;
                    break;
                case "14":
                    category = insteon_type_t.TYPE_DRAPES;
                    break;
                case "15":
                    category = insteon_type_t.TYPE_ACCESS_CONTROL;
                    break;
                case "16":
                    category = insteon_type_t.TYPE_SECURITY;
                    if (fields[1] == "1")
                        category = insteon_type_t.TYPE_SECURITY;
                    else if (fields[1] == "2")
                        category = insteon_type_t.TYPE_SECURITY;
                    break;
                case "100":
                    category = insteon_type_t.TYPE_PROGRAM;
                    break;
                case "113":
                    // Subtypes other than 1 and 2 leave category at whatever it held before; for a
                    // fresh node that is TYPE_UNKNOWN.
                    switch (fields[1])
                    {
                        case "1": category = insteon_type_t.TYPE_X10; break;
                        case "2": category = insteon_type_t.TYPE_A10; break;
                    }
                    break;
                case "500":
                    // Here too, subtypes not listed leave the earlier category in place.
                    if (fields[1] == "11")
                        category = insteon_type_t.TYPE_WEATHER_MOD;
                    else if (fields[1] == "10")
                        category = insteon_type_t.TYPE_ENERGY_MOD;
                    else if (fields[1] == "6")
                        category = insteon_type_t.TYPE_FLEX_MOD;
                    else if (fields[1] == "40")
                        category = insteon_type_t.TYPE_WEB_MOD;
                    else if (fields[1] == "60")
                        category = insteon_type_t.TYPE_A10_MOD;
                    break;
                case "600":
                    category = insteon_type_t.TYPE_NETWORK;
                    break;
                // Categories that DeviceString still names, such as "10" to "13" and "17" to "22",
                // map to TYPE_UNKNOWN here.
                default:
                    category = insteon_type_t.TYPE_UNKNOWN;
                    break;
            }
        }
        /// <summary>
        /// Resets to capability 0 and replaces all three arrays, dropping any earlier statuses, ids
        /// and values; caps must be at least 1, because slot 0 is written right away.
        /// </summary>
        private void InitializeCapabilities(int caps)
        {
            m_capability = 0;
            m_id = new int[caps];
            m_id[0] = 0;
            m_st = new string[caps];
            m_st[0] = "0";
            m_capabilities = caps;
            m_value = new int[caps];
        }
        #endregion
        /// <summary>
        /// TYPE_UNKNOWN is the zero member, so it is the category a node holds before SetType first
        /// runs.
        /// </summary>
        public enum insteon_type_t
        {
            TYPE_UNKNOWN,
            TYPE_CONTROLLER,
            TYPE_DIMMER,
            TYPE_RELAY,
            TYPE_BRIDGE,
            TYPE_IRRIGATION,
            TYPE_CLIMATE,
            TYPE_POOL_SPA,
            TYPE_SENSOR,
            TYPE_AV,
            TYPE_ENERGY_MGMT,
            TYPE_DRAPES,
            TYPE_ACCESS_CONTROL,
            TYPE_SCENE,
            TYPE_KEYPAD,
            TYPE_KEYPAD_RELAY,
            TYPE_PROGRAM,
            TYPE_SECURITY,
            TYPE_WEATHER_MOD,
            TYPE_ENERGY_MOD,
            TYPE_IO,
            TYPE_EZIO8T,
            TYPE_EZO4,
            TYPE_EZIO2X4,
            TYPE_EZIO8SA,
            TYPE_WEB_MOD,
            TYPE_NETWORK,
            TYPE_FLEX_MOD,
            TYPE_X10,
            TYPE_A10,
            TYPE_A10_MOD,
        };
        public enum isy_module_type_t
        {
            FID_ISY_AUTO_DR = 21010,
            FID_ISY_ELECTRICITY_METER = 21011,
            FID_ISY_GAS_METER = 21012,
            FID_ISY_WATER_METER = 21013,
            FID_ISY_WEATHER = 21020,
            FID_ISY_URL = 21030,
            FID_ISY_WEB_MODULE = 21040,
            FID_ISY_UTILITY_METER = 21050,
            FID_ISY_SMART_METER_ESP = 21051,
            FID_ISY_INSTEON_A10 = 21060
        };
        /// <summary>
        /// The members' values 0 to 5 double as indexes into m_st, m_value and m_id, so a primary
        /// thermostat's six slots follow this order.
        /// </summary>
        public enum isy_thermostat_cap_t
        {
            ISY_TH_TEMPERATURE,
            ISY_TH_HUMIDITY,
            ISY_TH_SETPOINT,
            ISY_TH_HEATSETPOINT,
            ISY_TH_COOLSETPOINT,
            ISY_TH_MODE
        }
    }
}
