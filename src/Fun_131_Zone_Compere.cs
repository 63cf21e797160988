namespace Privitia
{
    internal partial class simulation : vars_main
    {
        /// <summary>
        /// 131 - Сравнение массивов
        /// </summary>
        void Fun_131_Zone_Compere()
        {
            //NBType - тип элемента массива 1 (0 - double, 1 - float, 2-byte, 3-int)
            var array_index_type1 = buf[Index + 1];

            //array_index1 - начальный адрес массива 1
            int array_index1 = buf[Index + 2] << 8 | buf[Index + 3];
            // Each operand is three bytes after Index: a type byte, then a big-endian address.
            // Bytes 0x01 0x2C give address 300. Index moves past each operand before the next one
            // is read.
            Index += 3;

            double item1ar = get_value_double(array_index_type1, array_index1);


            //NBType - тип элемента массива 2 (0 - double, 1 - float, 2-byte, 3-int)
            var array_index_type2 = buf[Index + 1];

            //array_index2 - начальный адрес массива 2
            int array_index2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double item2ar = get_value_double(array_index_type2, array_index2);


            //NBit - Количество итераций
            double Kol = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //Colbyte - Переменная для номера первого несовпавшего элемента
            int array_Count_index = buf[Index + 1];
            int array_Count_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double count_value = get_value_double(array_Count_index, array_Count_address);


            // The enable moves from three slots down to the top. The three slots below become this
            // function's outputs and all start at 0: index-2 is raised when every element matches,
            // and index-1 when the range is rejected.
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];
            stack_power[index_stack_power - 3] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // The last address checked is start plus count, truncated, so start 100 with count
                // 4 checks address 104. A count under 1, such as 0.5, truncates to 0 and is
                // rejected.
                if (chek_index(array_index_type1, (int)(array_index1 + Kol)) == 1 && chek_index(array_index_type2, (int)(array_index2 + Kol)) == 1 && (int)Kol > 0)
                {
                    // The match output is set first and cleared on the first mismatch, so it stays
                    // 1 only when every compared pair is equal.
                    stack_power[index_stack_power - 2] = 1;

                    // The loop is bounded by the double count, so a count of 2.5 compares three
                    // pairs (i = 0, 1, 2).
                    for (int i = 0; i < Kol; i++)
                    {
                        double item1 = get_value_double(array_index_type1, array_index1 + i);
                        double item2 = get_value_double(array_index_type2, array_index2 + i);

                        // Elements are compared as doubles with exact equality and no tolerance,
                        // whatever their own types are.
                        if (item1 != item2)
                        {
                            // Only the first mismatch is recorded, as a zero-based position. On a
                            // full match this variable keeps its old value.
                            set_value_double(array_Count_index, array_Count_address, i);

                            stack_power[index_stack_power - 2] = 0;
                            break;
                        }
                    }
                }
                else
                {
                    // A rejected range raises the error output, and no elements are compared.
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// 132 - Caравнение массива с регистрами
        /// </summary>
        void Fun_132_Zone_Compere_to_Registers()
        {
            //NBType - тип элемента массива 1 (0 - double, 1 - float, 2-byte, 3-int)
            var array_index_type1 = buf[Index + 1];

            //array_index1 - начальный адрес массива 1
            int array_index1 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double item1 = get_value_double(array_index_type1, array_index1);


            //NBType - тип элемента массива 2 (0 - double, 1 - float, 2-byte, 3-int)
            var array_index_type2 = buf[Index + 1];

            //array_index2 - начальный адрес массива 2
            int array_index2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double item2 = get_value_double(array_index_type2, array_index2);


            //Массив, в который записывается результат сравнения
            var array_result_type = buf[Index + 1];
            int array_result_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double result_value = get_value_double(array_result_type, array_result_address);


            //NBAZ(z) - Количество сравниваемых элементов
            double array_NBAZ = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //Режим записи при несовпадении элементов
            byte mode_flag = stack_power[index_stack_power - 2];
            byte max_flag = stack_power[index_stack_power - 1];

            // The enable comes from three slots down. Index-1 becomes the error output, and the
            // other two slots are only cleared.
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];
            stack_power[index_stack_power - 3] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Проверка области на принадлежность
                if (chek_index(array_index_type1, (int)(array_index1 + array_NBAZ)) == 1 && chek_index(array_index_type2, (int)(array_index2 + array_NBAZ)) == 1 && chek_index(array_result_type, (int)(array_result_address + array_NBAZ)) == 1 && (int)array_NBAZ > 0)
                {
                    // All three areas must hold start plus count. The double count bounds the
                    // loop, so 3.5 writes four result elements.
                    for (int k = 0; k < array_NBAZ; k++)
                    {
                        item1 = get_value_double(array_index_type1, array_index1 + k);
                        item2 = get_value_double(array_index_type2, array_index2 + k);

                        //Проверка элементов на равенство
                        if (item1 == item2 || mode_flag == 0)
                        {
                            // With mode 0, or when the pair is equal, the first array's element is
                            // copied. Otherwise max flag 1 keeps the larger and 0 keeps the
                            // smaller, so 4 and 7 give 7 or 4.
                            set_value_double(array_result_type, array_result_address + k, item1);
                        }
                        else if (max_flag == 1)
                        {
                            set_value_double(array_result_type, array_result_address + k, item1 > item2 ? item1 : item2);
                        }
                        else
                        {
                            set_value_double(array_result_type, array_result_address + k, item1 < item2 ? item1 : item2);
                        }
                    }
                }
                else
                {
                    // A range failure raises the error output and leaves the result array as it
                    // was.
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// 140 - Пересылка данных
        /// </summary>
        void Fun_140_Data_move()
        {
            //NB2 - тип элемента – источника
            var array2 = buf[Index + 1];

            //NBa2 - адрес источника
            int array_index2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            // The source is read before the enable is checked, so it is read even on a scan where
            // nothing is written.
            double item = get_value_double(array2, array_index2);


            //NB1 - тип элемента - приёмника
            var array1 = buf[Index + 1];

            //NBa1 - адрес приёмника
            int array_index1 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            // The enable moves from the slot below to the top. That slot becomes the done output
            // and starts at 0.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // A positive result from set_value_double counts as a successful write and raises
                // the done output.
                bool exec = set_value_double(array1, array_index1, item) > 0;

                if (exec)
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// 141 - Записать в массив одни и те же данные
        /// </summary>
        void Fun_141_Data_set()
        {
            //Значения для записи
            double item = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //NB - Тип элемента массива (0 - double, 1 - float, 2-byte, 3 - int)
            var array_index_type = buf[Index + 1];

            //array_index - начальный адрес массива
            int array_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            double first_item = get_value_double(array_index_type, array_index);


            //NBit - номер регистра (переменной, константы), в котором находится количество записываемых элементов
            double iter = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            // The enable comes from two slots down. Index-1 becomes the written output and index-2
            // the error output, both starting at 0.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Start plus count must be addressable, and the count must be at least 1 after
                // truncation, so 0.9 is rejected.
                if (chek_index(array_index_type, (int)(array_index + iter)) == 1 && (int)iter > 0)
                {
                    for (int i = 0; i < iter; i++)
                    {
                        //Запись элемента в массив
                        bool exec = set_value_double(array_index_type, array_index + i, item) > 0;

                        // The written output is raised if any single write succeeds, not only when
                        // all of them do.
                        if (exec)
                        {
                            stack_power[index_stack_power - 1] = 1;
                        }
                    }
                }
                else
                {
                    stack_power[index_stack_power - 2] = 1;
                }
            }
        }

        /// <summary>
        /// 142 - Чтение массива данных
        /// </summary>
        void Fun_142_Read_array()
        {
            //NB - Тип элемента массива (0 - double, 1 - float, 2-byte, 3 - int)
            var array_index_type = buf[Index + 1];

            //array_index - начальный адрес массива
            int array_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            //NBit - номер регистра (переменной), в котором находится индекс считываемого элемента
            double NBit = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //NBAZ - Переменная, куда будут записаны данные
            int target_type = buf[Index + 1];
            int target_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            // Присваивание значения стека
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            // Index-1 is raised after a successful read and write. Index-2 is raised when the
            // element lies outside the array.
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // The element address is start plus index, truncated as a whole, so start 100 with
                // index 2.7 reads address 102.
                if (chek_index(array_index_type, (int)(array_index + NBit)) == 1)
                {
                    //Чтение элемента из массива
                    double item = get_value_double(array_index_type, (int)(array_index + NBit));
                    bool exec = set_value_double(target_type, target_address, item) > 0;

                    if (exec)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
                else
                {
                    stack_power[index_stack_power - 2] = 1;
                }
            }
        }

        /// <summary>
        /// 143 - Запись в массив данных
        /// </summary>
        void Fun_143_Write_array()
        {
            //Индекс X - Переменная, содержающая значения Х (var type double)
            double x = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //Индекс элемента массива, куда запишется значение переменной X
            double NAZ = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            //NB - Тип элемента массива (0 - double, 1 - float, 2-byte, 3 - int)
            var NB = buf[Index + 1];

            //NBa - начальный адрес массива
            int NBa = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            // Присваивание значения стека
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Start 100 with index 3.9 writes address 103; this line and the write below both
                // land there.
                if (chek_index(NB, (int)(NBa + NAZ)) == 1)
                {
                    // Устанавливаем элемент массива 
                    bool b = set_value_double(NB, NBa + (int)NAZ, x) > 0;

                    if (b)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
                else
                {
                    stack_power[index_stack_power - 2] = 1;
                }
            }
        }

        /// <summary>
        /// 144 - Копирование массива
        /// </summary>
        void Fun_144_Data_copy()
        {
            //NB2 - тип элемента – источника
            int array2 = buf[Index + 1];

            //NAZ2 - Начальный адрес  в массиве (области) –источника
            int array_NA2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            //NB1 - тип элемента-приёмника
            int array1 = buf[Index + 1];

            //NAZ1 - Начальный адрес  в массиве (области) –приёмника
            int array_NA1 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;


            //NBit - Число пересылаемых элементов массива
            double array_NBit = get_value_double(buf[Index + 1], buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;


            // The enable comes from two slots down. Index-1 becomes the done output and index-2
            // the error output.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Here the count is compared as a double, so 0.5 passes and the loop copies one
                // element (n = 0).
                if (chek_index(array2, (int)(array_NA2 + array_NBit)) == 1 && chek_index(array1, (int)(array_NA1 + array_NBit)) == 1 && array_NBit > 0)
                {
                    for (int n = 0; n < array_NBit; n++)
                    {
                        //Записываем элемент в массив
                        double item = get_value_double(array2, array_NA2 + n);
                        // Elements move one at a time from the lowest address up. When both areas
                        // share a type and overlap with the destination above the source, later
                        // reads see values this loop has already written.
                        bool exec = set_value_double(array1, array_NA1 + n, item) > 0;

                        if (exec)
                        {
                            stack_power[index_stack_power - 1] = 1;
                        }
                    }
                }
                else
                {
                    stack_power[index_stack_power - 2] = 1;
                }
            }
        }
    }
}
