/*
 * Holds a byte buffer that can be read as raw bytes or as Shift_JIS text, and offers string-like
 * operations on it: slicing, searching from either end, removing a range in place, and replacing
 * every match of a pattern. The byte array property always hands out and stores copies. Add,
 * MiddleExtraction and LeftExtraction change the private buffer itself, so a receive buffer can be
 * consumed piece by piece. Implicit conversions let byte arrays, strings and instances be passed
 * interchangeably.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuaveZa
{
    public class Class_MyByteArray
    {
        private byte[] _byte_array_ = new byte[0];

        public Class_MyByteArray()
        {
        }

        /// <summary>
        /// Both conversions into the class go through the property setters, so a byte array is
        /// copied and a string is encoded before it is stored.
        /// </summary>
        public static implicit operator Class_MyByteArray(byte[] data_) { return new Class_MyByteArray() { ByteArray_ = data_ }; }
        public static implicit operator Class_MyByteArray(string data_) { return new Class_MyByteArray() { String_ = data_ }; }
        public static implicit operator byte[](Class_MyByteArray data_) { return data_.ByteArray_; }
        public static implicit operator string(Class_MyByteArray data_) { return data_.String_; }

        /// <summary>
        /// Appends add_ to the left operand in place and returns that same object, so a + b changes
        /// a; callers that need a new value start from Empty or from a slice.
        /// </summary>
        public static Class_MyByteArray operator +(Class_MyByteArray base_, Class_MyByteArray add_)
        {
            base_.Add(add_);
            return base_;
        }

        public static Class_MyByteArray Empty { get { return new Class_MyByteArray(); } }
        public static byte[] GetByteArrayDeepCopy(byte[] base_)
        {
            byte[] new_ = new byte[base_.Length];
            for (int i = 0; i < new_.Length; i++) { new_[i] = base_[i]; }
            return new_;
        }
        /// <summary>
        /// Compares only the first ByteArr2.Length positions, so extra bytes at the end of ByteArr1
        /// are ignored; if ByteArr1 is shorter, the index exception is caught and false is
        /// returned. Example: {1,2,3} against {1,2} gives true.
        /// </summary>
        public static bool SameCheck(byte[] ByteArr1, byte[] ByteArr2)
        {
            try
            {
                for (int i = 0; i < ByteArr2.Length; i++) { if (ByteArr1[i] != ByteArr2[i]) { return false; } }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The getter copies the buffer and the implicit conversion copies it again, so the result
        /// shares no array with this instance.
        /// </summary>
        public Class_MyByteArray GetDeepCopy() { return (Class_MyByteArray)this.ByteArray_; }


        private static byte[] GetNewDataFormSnippetData(byte[] base_data_, byte[] add_data_)
        {
            byte[] new_return_data = new byte[base_data_.Length + add_data_.Length];
            System.Buffer.BlockCopy(base_data_, 0, new_return_data, 0, base_data_.Length);
            System.Buffer.BlockCopy(add_data_, 0, new_return_data, base_data_.Length, add_data_.Length);
            return new_return_data;
        }

        public byte[] ByteArray_ { get { return GetByteArrayDeepCopy(_byte_array_); } set { _byte_array_ = GetByteArrayDeepCopy(value); } }
        public string String_
        {
            get { return System.Text.Encoding.GetEncoding("Shift_JIS").GetString(_byte_array_); }
            set { Encoding enc_ = Encoding.GetEncoding("Shift_JIS"); _byte_array_ = enc_.GetBytes(value); }
        }

        public int Length { get { return _byte_array_.Length; } }
        public void Add(Class_MyByteArray add_data)
        {
            _byte_array_ = GetNewDataFormSnippetData(_byte_array_, add_data);
        }

        /// <summary>
        /// Clamps a negative start to 0 and shortens a range that runs past the end; a start at or
        /// beyond the end, or a non-positive length, yields Empty. Example: on 10 bytes, Middle(8,
        /// 5) becomes length 2 and returns bytes 8 and 9.
        /// </summary>
        public Class_MyByteArray Middle(int start_index, int length_)
        {
            if (start_index < 0) { start_index = 0; }
            if (start_index + length_ > Length) { length_ = Length - start_index; }

            if (length_ > 0)
            {
                byte[] return_arr_ = new byte[length_];
                System.Buffer.BlockCopy(_byte_array_, start_index, return_arr_, 0, return_arr_.Length);
                return return_arr_;
            }

            return Class_MyByteArray.Empty;
        }

        /// <summary>
        /// Uses Middle for the clamped range, then rebuilds the buffer from the bytes before and
        /// after it. Example: on "ABCDEF", MiddleExtraction(1, 2) returns "BC" and leaves "ADEF";
        /// when nothing is selected, the buffer is untouched.
        /// </summary>
        public Class_MyByteArray MiddleExtraction(int start_index, int length_)
        {
            Class_MyByteArray ret = this.Middle(start_index, length_);
            if (ret.Length > 0)
            {
                if (start_index < 0) { start_index = 0; }
                byte[] new_return_data = new byte[Length - ret.Length];
                System.Buffer.BlockCopy(_byte_array_, 0, new_return_data, 0, start_index);
                System.Buffer.BlockCopy(_byte_array_, start_index + ret.Length, new_return_data, start_index, Length - (start_index + ret.Length));
                _byte_array_ = new_return_data;
                return ret;
            }
            return ret;
        }

        public Class_MyByteArray Left(int length_)
        {
            return Middle(0, length_);
        }

        public Class_MyByteArray LeftExtraction(int length_)
        {
            return this.MiddleExtraction(0, length_);
        }


        /// <summary>
        /// Scans from start_index for the target's first byte and only then compares the whole
        /// target; returns the first match position, or -1 when there is none or start_index is
        /// past the end.
        /// </summary>
        public int FindFromLeft(Class_MyByteArray target, int start_index)
        {
            if (start_index < _byte_array_.Length)
            {
                if (start_index < 0) { start_index = 0; }
                byte[] target_command = target.ByteArray_;
                byte[] check_command = new byte[target_command.Length];
                for (int i = start_index; i < _byte_array_.Length; i++)
                {
                    if (target_command[0] == _byte_array_[i])
                    {
                        try
                        {
                            if (Length < check_command.Length + i) { break; }
                            System.Buffer.BlockCopy(_byte_array_, i, check_command, 0, check_command.Length);
                            if (SameCheck(check_command, target_command)) { return i; }
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }
            return -1;
        }

        public int FindFromLeft(Class_MyByteArray target)
        {
            return this.FindFromLeft(target, 0);
        }

        /// <summary>
        /// Removes and returns everything up to and including the first occurrence of command_.
        /// Example: on "AB\rCD" with "\r" it returns "AB\r" and leaves "CD"; if the command is
        /// absent it returns an empty instance.
        /// </summary>
        public Class_MyByteArray LeftExtraction_ToCommand(Class_MyByteArray command_)
        {
            int idx1 = this.FindFromLeft(command_);
            if (idx1 < 0) return new Class_MyByteArray();
            return LeftExtraction(idx1 + command_.ByteArray_.Length);
        }

        /// <summary>
        /// Works on a copy, so this instance is unchanged: each pass appends the part before the
        /// next match plus New_, then drops that part and the match. Example: "a,b,c" with "," and
        /// ";" gives "a;b;c".
        /// </summary>
        public Class_MyByteArray Replace(Class_MyByteArray Old_, Class_MyByteArray New_)
        {
            Class_MyByteArray return_data = Empty;
            Class_MyByteArray copy_old_data = this.GetDeepCopy();
            while (true)
            {
                int index_ = copy_old_data.FindFromLeft(Old_);
                if (index_ < 0)
                {
                    return_data += copy_old_data;
                    break;
                }
                return_data += copy_old_data.Left(index_) + New_;
                copy_old_data.LeftExtraction(index_ + Old_.Length);
            }
            return return_data;
        }


        public int FindFromRight(Class_MyByteArray check_command)
        {
            byte[] target_command = check_command.ByteArray_;
            byte[] check_command_ = new byte[target_command.Length];
            // Starts at the last position where the whole target still fits and moves left, so the
            // result is the last occurrence or -1.
            for (int i = _byte_array_.Length - check_command_.Length; i >= 0; i--)
            {
                if (target_command[0] == _byte_array_[i])
                {
                    try
                    {
                        System.Buffer.BlockCopy(_byte_array_, i, check_command_, 0, target_command.Length);
                        if (SameCheck(check_command_, target_command)) { return i; }
                    }
                    catch (Exception)
                    {
                        return -1;
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// The + operators append to the left list in place, and the implicit conversion wraps one
    /// pattern in a new one-item list.
    /// </summary>
    public class Class_ListMyByteArray : List<Class_MyByteArray>
    {
        public void Add(Class_MyByteArray add_data) { base.Add(add_data); }
        public void Add(Class_ListMyByteArray add_data) { foreach (Class_MyByteArray cc in add_data) { base.Add(cc); } }

        public static Class_ListMyByteArray operator +(Class_ListMyByteArray ccl, Class_MyByteArray cc) { ccl.Add(cc); return ccl; }

        public static Class_ListMyByteArray operator +(Class_ListMyByteArray ccl1, Class_ListMyByteArray ccl2) { ccl1.Add(ccl2); return ccl1; }

        public static implicit operator Class_ListMyByteArray(Class_MyByteArray cc) { return new Class_ListMyByteArray() + cc; }

    }


}
