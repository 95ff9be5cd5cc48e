/*
 * Plain data holders for sensor details, record settings, raw samples and acceleration values. All
 * four classes share one reflection-based ToString that prints every public field as "name=value "
 * in a single line, so adding a public field adds it to the text with no other change.
 */
using System.Reflection;
using System.Text;

namespace TaldaRia
{
    /// <summary>
    /// Kind of a raw sample: OverRange when an axis count sits at the 12-bit converter's limit.
    /// </summary>
    public enum DataType
    {
        Normal,
        OverRange
    }
    public class SensorInfo
    {
        public ushort memory_size;
        public double sensor_diameter;
        public double sensor_weight;
        public double max_acceleration;
        public ushort max_frequency;
        public string sensor_name;
        /// <summary>
        /// In ToString, byte arrays show their type name, not their bytes, because AppendFormat
        /// calls the array's own ToString.
        /// </summary>
        public byte[] firmware_version;
        public byte[] hardware_version;
        public string model_number;
        public string serial_number;

        public override string ToString()
        {
            // GetFields with no arguments returns only public fields, and reflection does not
            // promise declaration order, so output order may differ.
            FieldInfo[] fields = this.GetType().GetFields();
            var str = new StringBuilder();
            foreach (var p in fields)
            {
                // Each pair ends with a space, so the result has a trailing space; a null string
                // field prints as an empty value, e.g. "sensor_name= ".
                str.AppendFormat("{0}={1} ", p.Name, p.GetValue(this));
            }
            return str.ToString();
        }
    }
    public class RecordSetting
    {
        public uint num_record;
        public uint second;
        public uint nanosecond;  
        public ushort frequency;
        public ushort threshold;
        public override string ToString()
        {
            FieldInfo[] fields = this.GetType().GetFields();
            var str = new StringBuilder();
            foreach (var p in fields)
            {
                str.AppendFormat("{0}={1} ", p.Name, p.GetValue(this));
            }
            return str.ToString();
        }
    }
    public class Dataset
    {
        public uint index;
        public ulong x;
        public ulong y;
        public ulong z;
        public ulong tick;
        public double timestamp;
        public DataType impacttype;
        public override string ToString()
        {
            FieldInfo[] fields = this.GetType().GetFields();
            var str = new StringBuilder();
            foreach (var p in fields)
            {
                str.AppendFormat("{0}={1} ", p.Name, p.GetValue(this));
            }
            return str.ToString();
        }
    }
    public class AccelData
    {
        public ushort impact_index;
        public double time_stamp;
        public double accel;
        public ushort over_range;
        public override string ToString()
        {
            FieldInfo[] fields = this.GetType().GetFields();
            var str = new StringBuilder();
            foreach (var p in fields)
            {
                str.AppendFormat("{0}={1} ", p.Name, p.GetValue(this));
            }
            return str.ToString();
        }
    }
}
