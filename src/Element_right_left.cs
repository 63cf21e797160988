namespace Privitia
{
    public static class Element_right_left
    {
        // kind of ladder element in a cell (3, 4 = the types the auto line stops at)
        public static int ladder_is(Cell cell)
        {
            return cell.Type_element;
        }
    }
}
