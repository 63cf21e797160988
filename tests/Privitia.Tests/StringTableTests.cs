using Privitia;
using Xunit;

namespace Privitia.Tests
{
    public class StringTableTests
    {
        // get_variable_description_ picks the memory block by the register letters of the string table
        [Fact]
        public void Description_is_read_back_by_table_letters_and_unknown_letter_is_refused()
        {
            Memory_alluction.creat_memory_list();

            Memory_alluction.set_variable_description_("start button", "X5");
            Memory_alluction.set_variable_description_("motor speed", "D100");

            Assert.Equal("start button", Memory_alluction.get_variable_description_("X5"));
            Assert.Equal("motor speed", Memory_alluction.get_variable_description_("D100"));
            Assert.Equal("", Memory_alluction.get_variable_description_("Q5"));
        }
    }
}
