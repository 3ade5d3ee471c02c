/*
 * Tests the Rewards2 data model and Form1's query button against a new database that each test
 * builds from the Rewards2.sql schema. Each test points the DataDirectory setting at a new
 * temporary folder, so any context created later without arguments opens that same file. The UI
 * test seeds two people, clicks the button through reflection and uses a timer that polls the open
 * forms to capture the message box text.
 */
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rewards2Model;
using Xunit;

namespace ManuallyGenerate
{
    public class JobsTests
    {
        // A new database from the shipped schema file, where the program's App.config points: |DataDirectory|rewards2.db.
        private static Rewards2ModelContainer NewDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The trailing separator is needed because the connection string joins the directory
            // and the file name directly. Setting it before the first context is created makes
            // every later context in the test use this file.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir + Path.DirectorySeparatorChar);
            Rewards2ModelContainer db = new Rewards2ModelContainer();
            // The whole schema script runs as one command, so the tables exist before the first
            // insert.
            db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rewards2.sql")));
            return db;
        }

        [Fact]
        public void QueryListsEveryPersonWithPurchaseDates()
        {
            using (Rewards2ModelContainer db = NewDatabase())
            {
                Customers ann = new Customers { Name = "Ann", Discount = 0.1m };
                ann.Purchases.Add(new Purchases { PurchaseDate = new DateTime(2026, 1, 2), Amount = 5m });
                db.People.Add(ann);
                db.People.Add(new Employees { Name = "Bob" });
                db.SaveChanges();
            }
            string shown = null;
            Form1 form = new Form1();
            form.Show();
            // PerformClick blocks while the modal box runs its own message loop, and the timer
            // still ticks inside that loop. Polling every 200 ms finds the box and closes it,
            // which lets the click return.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The timer stops first so that a later tick cannot read the closing box a second
                // time.
                timer.Stop();
                shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            ((Button)typeof(Form1).GetField("btnQuery", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            form.Close();
            // Bob has no purchases, yet he still gets a line with nothing after it. The expected
            // date is formatted as a current-culture string, so the test follows the machine's
            // format.
            Assert.Equal("Customer List:\r\nAnn has made purchases on: \r\n\t" + new DateTime(2026, 1, 2) + "\r\nBob has made purchases on: ", shown);
        }

        [Fact]
        public void ModelStoresEachSubtypeWithPurchasesAndRefusesNoName()
        {
            using (Rewards2ModelContainer db = NewDatabase())
            {
                Customers customer = new Customers { Name = "Ann", CustomerType = CustomerTypeEnum.HighDiscount, Discount = 0.2m };
                customer.Purchases.Add(new Purchases { PurchaseDate = new DateTime(2026, 3, 4, 10, 30, 0), Amount = 12.5m });
                Employees employee = new Employees { Name = "Bob", EmployeeType = EmployeeTypeEnum.Salaried };
                employee.Purchases.Add(new Purchases { PurchaseDate = new DateTime(2026, 5, 6), Amount = 3m });
                db.People.Add(customer);
                db.People.Add(employee);
                db.People.Add(new Managers { Name = "Cy", Discount = 0.15m });
                db.SaveChanges();
            }
            // A second context has no cached entities, so everything it returns is read back from
            // the file.
            using (Rewards2ModelContainer db = new Rewards2ModelContainer())
            {
                Customers customer = db.People.OfType<Customers>().Include("Purchases").Single();
                Assert.Equal(new object[] { "Ann", CustomerTypeEnum.HighDiscount, 0.2m }, new object[] { customer.Name, customer.CustomerType, customer.Discount });
                Purchases purchase = customer.Purchases.Single();
                Assert.Equal(new object[] { new DateTime(2026, 3, 4, 10, 30, 0), 12.5m, customer }, new object[] { purchase.PurchaseDate, purchase.Amount, purchase.Person });
                Employees employee = db.People.OfType<Employees>().Single(p => p.Name == "Bob");
                Assert.Equal(EmployeeTypeEnum.Salaried, employee.EmployeeType);
                Assert.Equal(0.15m, db.People.OfType<Managers>().Single(p => p.Name == "Cy").Discount);
                // Each subtype is stored as one row in People plus one row in its own table, which
                // gives three rows in People, one in each subtype table and two purchases.
                Assert.Equal(new[] { 3, 1, 1, 1, 2 }, new[] { "People", "People_Customers", "People_Employees", "People_Managers", "Purchases" }
                    .Select(table => db.Database.SqlQuery<int>("SELECT COUNT(*) FROM " + table).Single()));
                // A customer row that reuses an existing employee's Id with a null Discount must
                // be refused by the database itself.
                Assert.ThrowsAny<DbException>(() => db.Database.ExecuteSqlCommand(
                    "INSERT INTO People_Customers (Id, CustomerType, Discount) VALUES (@p0, @p1, @p2)", employee.Id, 0, DBNull.Value));

                // A customer without a Name fails Entity Framework validation before any SQL is
                // sent.
                db.People.Add(new Customers { Discount = 0.1m });
                Assert.Throws<DbEntityValidationException>(() => db.SaveChanges());
            }
        }
    }
}
