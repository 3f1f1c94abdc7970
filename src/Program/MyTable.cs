/*
 * Maps each row of the Book table to an object, with one column per property and IDBook as key.
 */
using System.Data.Linq.Mapping;

[Table(Name = "Book")]
public class MyTable {
    private int _IDBook;
    /// <summary>
    /// The primary key lets LINQ to SQL identify each row when SubmitChanges writes updates or
    /// inserts.
    /// </summary>
    [Column(IsPrimaryKey = true)]
    public int IDBook {
        get { return _IDBook; }
        set { _IDBook = value; }
    }

    private string _Name;
    [Column]
    public string Name {
        get { return _Name; }
        set { _Name = value; }
    }
    
    private int _Amount;
    [Column]
    public int Amount {
        get { return _Amount; }
        set { _Amount = value; }
    }
    
    private decimal _Price;
    [Column]
    public decimal Price {
        get { return _Price; }
        set { _Price = value; }
    }
}
