using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Rewards2Model;
using System.Data.Entity.Infrastructure;

namespace ManuallyGenerate
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Rewards2ModelContainer dbContext; //declare the dbContext
            //Create the instance of the Rewards2 Database using the Rewards2ModelContainer.
            using (dbContext = new Rewards2ModelContainer())
            {
                //will include the Purchase entity for the purchases model
                DbQuery<People> dbquery = dbContext.People
                .Include("Purchases");
                //the Select beings the query to life and will gather the People entity with all the Purchases attached.
                IQueryable<People> query = dbquery.Select(cust => cust);
                //The custList is a local variable to gather the results of the query
                StringBuilder custList = new StringBuilder("Customer List:");
                //foreach implemented in a way that you can access the customers purchases entity inside the loop
                foreach (People Cust in query)
                {
                    // Each customer starts a new line; a customer with no purchases still gets a line,
                    // just with no dates under it.
                    custList.Append("\r\n" + Cust.Name + " has made purchases on: ");
                    // Purchases were eager-loaded by the Include call above, so this inner loop reads
                    // them from memory instead of sending one more query per customer.
                    foreach (Purchases p in Cust.Purchases)
                    {
                        custList.Append("\r\n\t" + p.PurchaseDate);
                    }
                }
                //This will output the results to a message box.
                MessageBox.Show(custList.ToString());
            }
        }
    }
}
