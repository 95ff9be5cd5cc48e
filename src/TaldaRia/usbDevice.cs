using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TaldaRia
{
  /// <summary>
  ///     The impact sensor on the USB HID bus: each call sends one request report and parses the
  ///     sensor's answer. Calls return false when no sensor is attached or it does not answer.
  /// </summary>
  public class usbDevice : usbGenericHidCommunications.usbGenericHidCommunication
  {
    // Request codes of the sensor's report protocol
    private const byte ReadInfo = 0x10, ReadSetting = 0x11, ReadBattery = 0x12, SetThreshold = 0x13, SetFrequency = 0x14,
      StartRecord = 0x15, Erase = 0x16, SetName = 0x17, SetSensorSetting = 0x18, ReadCalibration = 0x19,
      WriteCalibration = 0x1A, FirmwareUpdate = 0x1B, DataHeader = 0x1C, DataPacket = 0x1D;
    private const double Gravity = 9.81;
    // Raw counts come from a 12-bit converter
    private const ulong MaxCount = 4095;

    public SensorInfo info = new SensorInfo();
    public RecordSetting setting = new RecordSetting();
    public List<AccelData> datalist = new List<AccelData>();
    public List<double> peakg = new List<double>();
    public List<double> vc = new List<double>();
    public float xintercept, yintercept, zintercept, xslope, yslope, zslope;

    // Sampling interval of the last download, used to integrate velocity change
    private double download_interval;

    public usbDevice(int vid, int pid) : base(vid, pid)
    {
    }

    // Sends one request and reads the answer; its payload starts at byte 3.
    private bool request(byte command, byte[] payload, out BinaryReader answer)
    {
      byte[] report = new byte[65];
      byte[] reply = new byte[65];
      report[1] = command;
      payload?.CopyTo(report, 2);
      bool answered = isDeviceAttached && writeRawReportToDevice(report) && readSingleReportFromDevice(ref reply);
      // Made after the read, since the library may hand back another buffer through ref
      answer = new BinaryReader(new MemoryStream(reply, 3, reply.Length - 3));
      return answered && reply[1] == command && reply[2] == 1;
    }

    private bool request(byte command, params byte[] payload)
    {
      BinaryReader answer;
      return request(command, payload, out answer);
    }

    private static string readText(BinaryReader answer, int length)
    {
      return Encoding.ASCII.GetString(answer.ReadBytes(length)).TrimEnd('\0');
    }

    public bool readSensorInfo()
    {
      BinaryReader answer;
      if (!request(ReadInfo, null, out answer))
        return false;
      info.model_number = readText(answer, 12);
      info.serial_number = readText(answer, 12);
      info.sensor_name = readText(answer, 20);
      info.firmware_version = answer.ReadBytes(2);
      info.hardware_version = answer.ReadBytes(2);
      info.max_frequency = answer.ReadUInt16();
      info.max_acceleration = answer.ReadUInt16();
      return true;
    }

    public bool readRecordSetting()
    {
      BinaryReader answer;
      if (!request(ReadSetting, null, out answer))
        return false;
      setting.num_record = answer.ReadUInt32();
      setting.second = answer.ReadUInt32();
      setting.nanosecond = answer.ReadUInt32();
      setting.frequency = answer.ReadUInt16();
      setting.threshold = answer.ReadUInt16();
      return true;
    }

    public bool readBatteryVoltage(out float voltage)
    {
      BinaryReader answer;
      bool done = request(ReadBattery, null, out answer);
      voltage = done ? answer.ReadUInt16() / 1000.0f : 0.0f;
      return done;
    }

    public bool setThresh(ushort threshold)
    {
      return request(SetThreshold, BitConverter.GetBytes(threshold));
    }

    // index into the sensor's frequency list: 100, 500, 1000, 2000, 4000, 5000, 10000 Hz
    public bool setFreq(byte index)
    {
      return request(SetFrequency, index);
    }

    // The sensor records from now at the frequency (Hz) and threshold (g) given
    public bool startRecord(ushort frequency, ushort threshold)
    {
      TimeSpan now = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
      uint second = (uint)now.TotalSeconds;
      uint nanosecond = (uint)(now.Ticks % TimeSpan.TicksPerSecond * 100);
      return request(StartRecord, BitConverter.GetBytes(frequency).Concat(BitConverter.GetBytes(threshold))
        .Concat(BitConverter.GetBytes(second)).Concat(BitConverter.GetBytes(nanosecond)).ToArray());
    }

    public bool eraseMemory()
    {
      return request(Erase);
    }

    public bool setSensorName(string name)
    {
      byte[] text = Encoding.ASCII.GetBytes(name);
      return request(SetName, new[] { (byte)text.Length }.Concat(text).ToArray());
    }

    // item 1 = light, 2 = auto sleep
    public bool sensorSettings(byte item, bool on)
    {
      return request(SetSensorSetting, item, on ? (byte)1 : (byte)0);
    }

    // read = true reads the calibration into the six fields, false writes them to the sensor
    public bool readCal(bool read)
    {
      if (!read)
      {
        float[] values = { xintercept, yintercept, zintercept, xslope, yslope, zslope };
        return request(WriteCalibration, values.SelectMany(BitConverter.GetBytes).ToArray());
      }
      BinaryReader answer;
      if (!request(ReadCalibration, null, out answer))
        return false;
      xintercept = answer.ReadSingle();
      yintercept = answer.ReadSingle();
      zintercept = answer.ReadSingle();
      xslope = answer.ReadSingle();
      yslope = answer.ReadSingle();
      zslope = answer.ReadSingle();
      return true;
    }

    // The sensor restarts in its firmware update mode and leaves the bus, so no answer comes back
    public bool updateFirmware()
    {
      byte[] report = new byte[65];
      report[1] = FirmwareUpdate;
      return isDeviceAttached && writeRawReportToDevice(report);
    }

    // Starts a download: empties the lists, reads the recording's start time and the calibration,
    // then the number of samples, the sampling interval (s) and the bytes per sample.
    public bool getDataHeader(out uint total, out double sampling_interval, out ushort size_per_sample)
    {
      datalist.Clear();
      peakg.Clear();
      vc.Clear();
      total = 0;
      sampling_interval = 0.0;
      size_per_sample = 0;
      BinaryReader answer;
      if (!readRecordSetting() || !readCal(true) || !request(DataHeader, null, out answer))
        return false;
      total = answer.ReadUInt32();
      sampling_interval = 1.0 / answer.ReadUInt16();
      size_per_sample = answer.ReadUInt16();
      return true;
    }

    // Reads the next packet of samples into datalist; valid_count is 0 after the last one
    public bool downloadData(double sampling_interval, ushort size_per_sample, out ushort valid_count)
    {
      valid_count = 0;
      BinaryReader answer;
      if (!request(DataPacket, null, out answer))
        return false;
      download_interval = sampling_interval;
      valid_count = answer.ReadByte();
      double start = setting.second + setting.nanosecond * 1e-9;
      for (int i = 0; i < valid_count; i++)
      {
        byte[] record = answer.ReadBytes(size_per_sample);
        Dataset raw = new Dataset();
        raw.index = BitConverter.ToUInt16(record, 0);
        raw.tick = BitConverter.ToUInt32(record, 2);
        raw.x = BitConverter.ToUInt16(record, 6);
        raw.y = BitConverter.ToUInt16(record, 8);
        raw.z = BitConverter.ToUInt16(record, 10);
        raw.timestamp = start + raw.tick * sampling_interval;
        raw.impacttype = new[] { raw.x, raw.y, raw.z }.Any(count => count == 0 || count >= MaxCount) ? DataType.OverRange : DataType.Normal;

        double gx = (raw.x - (double)xintercept) * xslope;
        double gy = (raw.y - (double)yintercept) * yslope;
        double gz = (raw.z - (double)zintercept) * zslope;
        AccelData sample = new AccelData();
        sample.impact_index = (ushort)raw.index;
        sample.time_stamp = raw.timestamp;
        sample.accel = Math.Sqrt(gx * gx + gy * gy + gz * gz);
        sample.over_range = (ushort)raw.impacttype;
        datalist.Add(sample);
      }
      return true;
    }

    // Per impact: peak g is the largest acceleration, velocity change (m/s) the acceleration
    // integrated over the impact's samples.
    public void calculatePeagVc()
    {
      peakg.Clear();
      vc.Clear();
      foreach (var impact in datalist.GroupBy(sample => sample.impact_index))
      {
        peakg.Add(impact.Max(sample => sample.accel));
        vc.Add(impact.Sum(sample => sample.accel) * Gravity * download_interval);
      }
    }

    // Tab-separated: a header line, then impact, time, accel; an impact's first line also holds
    // its peak g and velocity change.
    public bool saveToFile(string path)
    {
      try
      {
        using (StreamWriter writer = new StreamWriter(path))
        {
          writer.WriteLine("Impact\tTime (s)\tAcceleration (g)\tPeak g (g)\tVelocity change (m/s)");
          int impact = -1;
          for (int i = 0; i < datalist.Count; i++)
          {
            writer.Write("{0}\t{1:F6}\t{2}", datalist[i].impact_index, datalist[i].time_stamp, datalist[i].accel);
            if (i == 0 || datalist[i].impact_index != datalist[i - 1].impact_index)
            {
              impact++;
              writer.Write("\t{0}\t{1}", peakg[impact], vc[impact]);
            }
            writer.WriteLine();
          }
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
