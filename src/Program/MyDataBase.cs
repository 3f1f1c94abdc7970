/*
 * LINQ to SQL context that opens a connection string and exposes Book rows as Books.
 */
using System.Data.Linq;

public class MyDataBase : DataContext {
    public Table<MyTable> Books;
    public MyDataBase(string connection) : base(connection) {}
}
