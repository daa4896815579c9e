using System;

namespace QuaveZa
{
    /// <summary>
    /// 記録条件. Records are numbered 1 to RecMaxPoint; EndPoint is the last one written. Once the
    /// memory has looped (LoopCount above 0) it holds RecMaxPoint records, the oldest at EndPoint+1.
    /// </summary>
    public class Class_ParameterRecCondition
    {
        public Class_Interval Interval { get; } = new Class_Interval();
        public DateTime RecStartDateTime { get; set; }
        public int EndPoint { get; set; }
        public int RecMaxPoint { get; set; }
        public int LoopCount { get; set; }
        public bool DownLoaded { get; set; }
        public bool ReadFlag { get; set; }
        public Enum_RecMode RecMode { get; set; }
        public Class_ACMCount ACMCount { get; } = new Class_ACMCount();

        /// <summary>記録点数 (records held in the memory)</summary>
        public int RecPoint
        {
            get { return LoopCount > 0 ? RecMaxPoint : EndPoint; }
        }

        /// <summary>最古データ日時 (the date of the oldest record held)</summary>
        public DateTime RecdataFirstDateTime
        {
            get
            {
                if (RecStartDateTime.Ticks == 0) return RecStartDateTime;
                long overwritten = LoopCount > 0 ? (long)LoopCount * RecMaxPoint + EndPoint - RecMaxPoint : 0;
                return RecStartDateTime.AddSeconds((double)Interval.Sec * overwritten);
            }
        }

        /// <summary>最新データ日時 (the date of the newest record)</summary>
        public DateTime RecEndDateTime
        {
            get
            {
                if (RecStartDateTime.Ticks == 0 || RecPoint <= 0) return new DateTime(0);
                return RecdataFirstDateTime.AddSeconds((double)Interval.Sec * (RecPoint - 1));
            }
        }
    }
}
