namespace Models
{
    /** Cat class. */
    public class Cat
    {
        /** Public constructor. Param i is the Cat Id and n is the name. */
        public Cat(int i, string n) { Id = i; Name = n; }
        
        /** Cat id. */
        public int Id { get; set; }
        
        /** Cat name. */
        public string Name { get; set; }
    }


    /** Mouse class. */
    public class Mouse
    {
        /** Public constructor. Param i is the Mouse Id and n is the name. */
        public Mouse(int i, string n) { MouseId = i; MouseName = n; }

        /** Mouse id. */
        public int MouseId { get; set; }
        
        /** Mouse name. */
        public string MouseName { get; set; }
    }
}
