using System;
using System.Configuration;
using System.Linq;
using System.Data.Linq;
using System.Transactions;


class Program
{
    public static int Main()
    {
        MyTable[] arrInsert = new MyTable[] {
            new MyTable {
                IDBook = 1,
                Name = "Азбука",
                Amount = 10,
                Price = (decimal)10.15
            },
            new MyTable {
                IDBook = 2,
                Name = "Букварь",
                Amount = 20,
                Price = (decimal)20.25
            },
            new MyTable {
                IDBook = 3,
                Name = "Математика",
                Amount = 30,
                Price = (decimal)30.35
            }
        };

        MyTable tableInsert = 
            new MyTable {
                IDBook = 4,
                Name = "География",
                Amount = 40,
                Price = (decimal)40.45
            };
       
        MyDataBase bookShop = new MyDataBase(ConfigurationManager.ConnectionStrings["BookShop"].ConnectionString);

        // найдем все строки в таблице Books, у которых Name равно "География"
        IQueryable<MyTable> tableUpdate = bookShop.Books
                .Where(val => val.Name == "География");

        // транзакция начинается здесь. все, что выполняется до Complete - обратимо, после - окончательно
        using (TransactionScope ts = new TransactionScope()) {
            try {
                bookShop.Books.InsertAllOnSubmit(arrInsert);
                bookShop.Books.InsertOnSubmit(tableInsert);
                // This submit must come first: the query above is deferred, and runs only in the
                // loop, so it sees row 4 only once it is stored.
                bookShop.SubmitChanges();

                // обновляем все найденные экземпляры 
                foreach (MyTable table in tableUpdate) {
                    table.Amount = 400;
                }
                // Sends the Amount changes; without Complete, neither submit stays.
                bookShop.SubmitChanges();
                
                // все ОК. выполняем все обратимые операции окончательно
                ts.Complete();
                
                Console.WriteLine("Транзакция выполнена успешно!");
            }
            catch (Exception e)
            {
                // Complete is skipped here, so disposing the scope undoes both submits; Main still
                // returns 0.
                Console.WriteLine("Error!\n{0}", e.Message);
            }
        }
        
        Console.WriteLine();
        // создаем обычный запрос для получения всех строк в таблице Books
        var selectAll = from val in bookShop.Books select val;
        // Runs outside the scope, so after a rollback it shows only rows already holding 400.
        foreach (MyTable table in selectAll)
        {
            // выводим только те, которые должны были обновиться
            if (table.Amount == 400)
            Console.WriteLine("{0} {1} {2} {3}", 
                table.IDBook, 
                table.Name, 
                table.Amount, 
                table.Price
                );
        }
        Console.ReadKey();
        return 0;
    }
}
