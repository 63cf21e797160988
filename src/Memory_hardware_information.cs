/*
 * Stores the settings of one memory hardware entry in private fields that are read and written
 * through plain properties, with no checks. DeepCopy returns a separate copy made by
 * Class_convert.DeepCopy. chek_valid_range checks an input string by copying five of these
 * settings into a new Memory object and returning that object's own chek_valid_range result.
 */
using System;

namespace Privitia
{
    public class Memory_hardware_information
	{
		//変数
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _Total_byte_read_write;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _Type_memory;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _Combobox;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _Sticker_memory;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _memory;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string[] _valid;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _maximum;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _minimum;

		//↓プロパティ
		public int total_byte_read_write
		{
			get
			{
				return this._Total_byte_read_write;
			}
			set
			{
				this._Total_byte_read_write = value;
			}
		}

		public string type_memory
		{
			get
			{
				return this._Type_memory;
			}
			set
			{
				this._Type_memory = value;
			}
		}

		public bool combobox
		{
			get
			{
				return this._Combobox;
			}
			set
			{
				this._Combobox = value;
			}
		}

		public string Sticker_memory
		{
			get
			{
				return this._Sticker_memory;
			}
			set
			{
				this._Sticker_memory = value;
			}
		}

		public string memory_
		{
			get
			{
				return this._memory;
			}
			set
			{
				this._memory = value;
			}
		}

		public string[] valid
		{
			get
			{
				return this._valid;
			}
			set
			{
				this._valid = value;
			}
		}

		public int maximum
		{
			get
			{
				return this._maximum;
			}
			set
			{
				this._maximum = value;
			}
		}

		public int minimum
		{
			get
			{
				return this._minimum;
			}
			set
			{
				this._minimum = value;
			}
		}

		/// <summary>
		/// DeepCopyメソッドの結果を代入します
		/// </summary>
		public Memory_hardware_information DeepCopy()
		{
			// The copy comes back as object and is cast back to this type; if
			// Class_convert.DeepCopy returned some other type, the cast would throw
			// InvalidCastException.
			Memory_hardware_information memory = (Memory_hardware_information)Class_convert.DeepCopy(this);
			return memory;
		}

		/// <summary>
		/// 入力された内容が正しいかをValid、minimum、maximum、格納内容ごとにチェック
		/// </summary>
		/// <param name="input_string">入力された内容</param>
		public bool chek_valid_range(string input_string)
		{
			// A new Memory is built on every call, so nothing from an earlier check carries over
			// into the next one.
			Memory memory = new Memory();

			//格納内容ごとに値を代入
			memory.memory_ = this.memory_;
			memory.valid = this.valid;
			memory.maximum = this.maximum;
			memory.minimum = this.minimum;
			memory.Sticker_memory = this.Sticker_memory;

			// Only memory_, valid, maximum, minimum and Sticker_memory reach the check, so
			// total_byte_read_write, type_memory and combobox never change the result.
			bool result = memory.chek_valid_range(input_string);

			return result;
		}
	}
}
