/*
 * Math instructions for the simulation interpreter. Each method reads its operand descriptors from
 * buf at Index and fetches its inputs through get_value_double. It then moves the stack_power flag
 * from its input slot or slots to the slot at index_stack_power. Only when that flag equals 1 does
 * it compute and write the result through set_value_double. Trigonometric inputs are taken in
 * degrees, and inverse results are given in degrees. Each operand moves Index by 3, leaving it on
 * the last byte read.
 */
using System;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System.Windows;
namespace Privitia {
    internal partial class simulation : vars_main {
    void Fun_72_Sin() {
        // Each operand is the three bytes after Index: one byte a, then a big-endian 16-bit dz.
        // For example, bytes 05 01 2C give a1 = 5 and dz1 = 0x012C = 300.
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        // The input slot's flag is copied to the current slot before the input slot is cleared.
        // Swapping these two lines would always copy 0 and skip the calculation.
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
            // Degrees are converted to radians first: Value 30 becomes 0.5236 rad, and sin 0.5 is
            // stored.
            set_value_double(a2,dz2,Math.Sin(Value*Math.PI/180));
        }
    }  
    void Fun_73_Cos() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
            set_value_double(a2,dz2,Math.Cos(Value*Math.PI/180));
        }
    }  
    void Fun_74_Tan() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
            set_value_double(a2,dz2,Math.Tan(Value*Math.PI/180));
        }
        }
    void EvaluateCot() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
            // Cotangent as 1/tan. At 0 degrees Math.Tan gives 0, and because the division is on
            // doubles, 1/0.0 stores positive infinity rather than throwing.
            set_value_double(a2,dz2,1/Math.Tan(Value*Math.PI/180));
        }
    }  
    void Fun_76_Arcsin() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
        // Asin and Acos are defined only on [-1, 1]. Outside that range Math returns NaN, so the
        // input is rejected instead of stored.
        bool correct_value = Value <= 1 && Value >= -1;
        if(correct_value) {
        // The radian result is turned back into degrees: Asin(0.5) = 0.5236 rad, and times 180/π
        // gives 30.
        set_value_double(a2,dz2,(Math.Asin(Value)*180)/Math.PI);
        } else {
        // An out-of-range input stores nothing and instead raises the cleared input slot's flag to
        // 1. A valid input leaves that slot at 0.
        stack_power[index_stack_power - 1] = 1;
            }
        }
      }  
    void Fun_77_Arccos() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
        bool correct_value = Value <= 1 && Value >= -1;
        if(correct_value) {
        set_value_double(a2,dz2,(Math.Acos(Value)*180)/Math.PI);
        } else {
        stack_power[index_stack_power - 1] = 1;
            }
        }
      }  
    void Fun_78_Arctan() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
        set_value_double(a2,dz2,(Math.Atan(Value)*180)/Math.PI);
        }
    }  
    void Fun_79_Arccot() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(pow_is_one) {
        // Arccot is computed as Atan(1/Value): Value 1 gives 45, Value -1 gives -45, and Value 0
        // gives Atan(+infinity) = 90.
        set_value_double(a2,dz2,(Math.Atan(1/Value)*180)/Math.PI);
        }
    }      
    void Fun_80_Pow() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value2 = get_value_double(a2,dz2);
        int a3 = buf[Index+1];
        int dz3 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        // Pow has two inputs, so the flag comes from the first input slot, two below the current
        // one, and both input slots are cleared.
        stack_power[index_stack_power] = stack_power [index_stack_power-2];
        stack_power[index_stack_power - 1] = 0;
        stack_power[index_stack_power - 2] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(!pow_is_one) return;
        // Any negative base is rejected whatever the exponent. Nothing is stored, and the slot two
        // below is set to 1. A stored result sets the slot one below instead, so the two slots
        // tell the outcomes apart.
        bool negative_root = Value < 0;
        if(negative_root){
            stack_power[index_stack_power - 2] = 1;
            return;
        }
        // Only a positive return from set_value_double raises the flag. For example, base 2 and
        // exponent 3 store 8.
        bool calculated = set_value_double(a3,dz3,Math.Pow(Value,Value2))>0;
        if(calculated) {
        stack_power[index_stack_power - 1] = 1;
        }
    }
    void Fun_81_Round() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(!pow_is_one) return;
        // Math.Round without a mode rounds halves to the even neighbour: 2.5 becomes 2 and 3.5
        // becomes 4.
        bool calculated = set_value_double(a2, dz2, Math.Round(Value))>0;
        if(calculated) {
            stack_power[index_stack_power - 1] = 1;
        }
    }
    void Fun_82_floor() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(!pow_is_one) return;
        // Floor rounds toward negative infinity, so -2.3 becomes -3, while the Ceiling version
        // below gives -2.
        bool calculated = set_value_double(a2,dz2,Math.Floor(Value))>0;
        if(calculated) {
            stack_power[index_stack_power - 1] = 1;
        }
    }
    void Fun_83_Ceil() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(!pow_is_one) return;
        // Ceiling rounds toward positive infinity: 2.1 becomes 3, and a whole number such as 4.0
        // is stored unchanged.
        bool calculated = set_value_double(a2,dz2,Math.Ceiling(Value))>0;
        if(calculated) {
            stack_power[index_stack_power - 1] = 1;
        }
    }
    void Fun_84_Log() {
        int a1 = buf[Index+1];
        int dz1 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        double Value1 = get_value_double(a1,dz1);
        int a2 = buf[Index+1];
        int dz2 = (buf[Index+2]<<8)|(buf[Index+3]);
        Index += 3;
        stack_power[index_stack_power] = stack_power [index_stack_power-1];
        stack_power[index_stack_power - 1] = 0;
        bool pow_is_one = stack_power[index_stack_power] == 1;
        if(!pow_is_one) return;
        // Natural logarithm, since the base is Math.E. Math.Log returns negative infinity for 0
        // and NaN for negative input, and these are passed to set_value_double like any other
        // value.
        bool calculated = set_value_double(a2,dz2,Math.Log(Value1,Math.E))>0;
        if(calculated) {
            stack_power[index_stack_power - 1] = 1;
        }
    }
    }
}
