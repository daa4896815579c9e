using System.Drawing;

namespace QuaveZa
{
    /// <summary>
    /// 動作状態 (the device status). Plain ints instead of an enum, as in Class_DateTimeUnit, so
    /// the value converts both ways and serves as a case label.
    /// </summary>
    public class Class_ParameterStat
    {
        /// <summary>未接続 (not connected, not registered or not read)</summary>
        public const int OFF = 0;
        /// <summary>停止中 (not recording; command 42: REC bit 0)</summary>
        public const int StandBy = 1;
        /// <summary>記録中 (command 42: REC bit 1)</summary>
        public const int Recording_ = 3;
        /// <summary>記録予約中</summary>
        public const int Reservation_ = 4;
        /// <summary>強制停止 (command 42: HALT bit)</summary>
        public const int Halt = 5;
        /// <summary>記録終了 (the memory is full)</summary>
        public const int Finished = 6;
        /// <summary>メモリエラー</summary>
        public const int MemoryError = 7;

        /// <summary>Set by the stop command 17.</summary>
        public const int Rec = StandBy;
        /// <summary>Set by the start command 11 and the reserved-date command 14.</summary>
        public const int Data_ReservationOrTest = Recording_;
        /// <summary>Set by the reserved-interval command 16, the last of a reservation.</summary>
        public const int Data_AlarmReservation = Reservation_;
        public const int ACL100CTH_REC_START = Recording_;
        public const int ACL100CTH_SET_START = Reservation_;
        public const int CL500TH_REC_STOP = StandBy;

        private readonly int value_;

        public bool LowVoltage { get; set; }
        public bool BatteryErrorStopFlag { get; set; }

        public Class_ParameterStat(int value)
        {
            value_ = value;
        }

        public static implicit operator Class_ParameterStat(int value)
        {
            return new Class_ParameterStat(value);
        }

        public static implicit operator int(Class_ParameterStat stat)
        {
            return stat.value_;
        }

        /// <summary>情報欄の状態表示</summary>
        public string StarInfo
        {
            get
            {
                switch (value_)
                {
                    case StandBy: return "停止中";
                    case Recording_: return "記録中";
                    case Reservation_: return "記録予約中";
                    case Halt: return "強制停止";
                    case Finished: return "記録終了";
                    case MemoryError: return "メモリエラー";
                    default: return "未接続";
                }
            }
        }

        /// <summary>状態表示の文字色</summary>
        public Color StatForeColor
        {
            get
            {
                switch (value_)
                {
                    case Recording_: return Color.Blue;
                    case Reservation_: return Color.Green;
                    case Halt:
                    case MemoryError: return Color.Red;
                    default: return Color.Black;
                }
            }
        }
    }
}
