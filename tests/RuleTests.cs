using System;
using Xunit;

namespace QuaveZa.Tests
{
    public class RuleTests
    {
        [Fact]
        public void Interval_units_give_their_length_in_ticks_and_milliseconds()
        {
            Assert.Equal(TimeSpan.FromMinutes(10).Ticks, new Class_Interval(10, Class_DateTimeUnit.Minute).Ticks);
            Assert.Equal(TimeSpan.FromMilliseconds(30).Ticks, new Class_Interval(30, Class_DateTimeUnit.Millisecond).Ticks);
            Assert.Equal(30, new Class_Interval(30, Class_DateTimeUnit.Millisecond).msec);
        }

        [Fact]
        public void Sensor_readings_convert_by_the_datasheet_formulas()
        {
            Assert.Equal(25.0, Class_SHT3x.GetTemperature(26214), 1);
            Assert.Equal(50.0, Class_SHT3x.GetRelativeHumidity(32768), 1);
            Assert.Equal(25.0, Class_SHT1x.SHT1x_GetTempC(6470), 6);
            Assert.Equal(6470u, Class_SHT1x.SHT1x_GetDataSenT(25.0));
            double humi = 0, temp = 0;
            Class_SHT1x.SHT1x_OneSensorData_To_DataValue(6470, 1500, ref humi, ref temp);
            Assert.Equal(25.0, temp, 6);
            Assert.Equal(49.41, humi, 2);
        }

        [Fact]
        public void A_converted_series_is_rescaled_from_the_base_range_to_the_converted_range()
        {
            var convert = new Class_ConvertSetValue
            {
                ConvertEnabled = true,
                BaseSetValue = new Class_OneConvertSetValue("電流", "uA", 20, 4),
                ConvertedSetValue = new Class_OneConvertSetValue("水位", "m", 10, 0),
            };
            Assert.Equal(5m, convert.ValueConvert(12));
            convert.ConvertEnabled = false;
            Assert.Equal(12m, convert.ValueConvert(12));
        }

        [Fact]
        public void An_unlooped_recording_holds_its_records_from_the_start()
        {
            var rec = new Class_ParameterRecCondition { RecStartDateTime = new DateTime(2026, 1, 1, 0, 0, 0), EndPoint = 250, RecMaxPoint = 60000 };
            rec.Interval.Value_ = 1;
            rec.Interval.Unit_ = Class_DateTimeUnit.Minute;
            Assert.Equal(250, rec.RecPoint);
            Assert.Equal(rec.RecStartDateTime, rec.RecdataFirstDateTime);
            Assert.Equal(rec.RecStartDateTime.AddMinutes(249), rec.RecEndDateTime);
        }

        [Fact]
        public void A_looped_recording_holds_the_newest_RecMaxPoint_records()
        {
            var rec = new Class_ParameterRecCondition { RecStartDateTime = new DateTime(2026, 1, 1, 0, 0, 0), EndPoint = 120, LoopCount = 2, RecMaxPoint = 500 };
            rec.Interval.Value_ = 10;
            rec.Interval.Unit_ = Class_DateTimeUnit.Second;
            // 2 x 500 + 120 records were written; the oldest 620 were overwritten.
            Assert.Equal(500, rec.RecPoint);
            Assert.Equal(rec.RecStartDateTime.AddSeconds(6200), rec.RecdataFirstDateTime);
            Assert.Equal(rec.RecStartDateTime.AddSeconds(11190), rec.RecEndDateTime);
        }

        [Fact]
        public void Device_status_has_its_text_and_reads_as_not_connected_until_the_device_names_itself()
        {
            Class_ParameterStat stat = Class_ParameterStat.Halt;
            Assert.Equal("強制停止", stat.StarInfo);
            Assert.Equal(System.Drawing.Color.Red, stat.StatForeColor);
            Assert.Equal(3, (int)(Class_ParameterStat)Class_ParameterStat.Recording_);
            var logger = new Class_LogStickParameter { Status_ = Class_ParameterStat.Recording_ };
            Assert.Equal("未接続", logger.Status_.StarInfo);
            logger.RegisteredFlag = true;
            Assert.Equal("記録中", logger.Status_.StarInfo);
        }
    }
}
