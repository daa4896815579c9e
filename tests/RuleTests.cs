/*
 * Checks Class_Interval's length conversions, and the status text a logger parameter shows before
 * and after it is registered.
 */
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
            // msec gives the length in milliseconds.
            Assert.Equal(30, new Class_Interval(30, Class_DateTimeUnit.Millisecond).msec);
        }

        [Fact]
        public void Device_status_has_its_text_and_reads_as_not_connected_until_the_device_names_itself()
        {
            var logger = new Class_LogStickParameter { Status_ = Class_ParameterStat.Recording_ };
            // Until RegisteredFlag is set, the status text ignores Status_ and shows the
            // not-connected text.
            Assert.Equal("未接続", logger.Status_.StarInfo);
            logger.RegisteredFlag = true;
            Assert.Equal("記録中", logger.Status_.StarInfo);
        }
    }
}
