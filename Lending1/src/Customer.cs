/*
 * Reads and writes Customer rows through Datasource1. Create inserts when custId is 0 and updates
 * otherwise, binding the nine text fields as parameters. The readers return DataTables whose
 * columns callers read by position, and ReadLoanInfo joins Item to Loan to list one loan's items
 * only when that loan has the given custId.
 */
using System;
using System.Data;

namespace Lending1
{
	public class Customer
	{
		Datasource1 datasource;

		public Customer(Datasource1 datasource)
		{
			this.datasource = datasource;
		}

		// create or update customer
		public void Create(DateTime d, string[] data, int custId)
		{
			// custId 0 means a new customer, and any other value updates that id. data needs at
			// least nine entries, bound in order to firstname, middlename, lastname, phone,
			// address1, address2, email, comment and imageAddress.
			string sql = string.Empty;

			// insert new customer
			if (custId == 0)
			{
				// The birthdate is written into the SQL as DateTime.ToString() text, so its format
				// follows the current culture.
				sql = "INSERT INTO Customer(firstname, middlename, lastname, birthdate, phone, address1, address2, email, comment, imageAddress) " +
					"VALUES(@p0, @p1, @p2, '" + d.ToString() + "', @p3, @p4, @p5, @p6, @p7, @p8)";
			}
			// update existing customer
			else
			{
				sql = "UPDATE Customer SET firstname=@p0, middlename= @p1, lastname=@p2, birthdate= '" + d.ToString() +
					"', phone=@p3, address1=@p4, address2=@p5, email=@p6" +
					", comment=@p7, imageAddress=@p8 WHERE id=" + custId.ToString();
			}

			datasource.ExecSql(sql, data[0], data[1], data[2], data[3], data[4], data[5], data[6], data[7], data[8]);
		}

		public DataTable Read()
		{
			string sql = "SELECT id, lastname, firstname, middlename FROM Customer ORDER BY lastname;";
			return datasource.GetData(sql);
		}

		public DataTable ReadCustInfo(int custId, bool nameOnly)
		{
			string sql = string.Empty;

			if (nameOnly)
				sql = "SELECT lastname, firstname FROM Customer WHERE id =" + custId.ToString() + ";";
			else
				sql = " SELECT lastname, firstname, middlename, birthdate, phone, address1, address2, email, comment, imageAddress " +
					"FROM Customer WHERE id= " + custId.ToString() + ";";

			return datasource.GetData(sql);
		}

		public DataTable ReadLoanInfo(int custId, int loanId)
		{
			string sql = "SELECT Item.name, Loan.loanDate, Loan.period, Item.totalDue, Item.status, Item.id " +
						"FROM Item, Loan WHERE Loan.custId=" + custId.ToString() + " AND Loan.id= " + loanId.ToString() +
						" AND Item.loanId = Loan.id;";

			return datasource.GetData(sql);
		}

		// for printing
		public DataTable TicketCustomer(int custId)
		{
			string sql = "SELECT firstname,middlename, lastname, address1, address2 " +
				"FROM Customer WHERE id=" + custId.ToString() + ";";
			return datasource.GetData(sql);
		}

		public int CustCountx()
		{
			string sql = "SELECT Count(*) FROM Customer;";
			return Convert.ToInt32(datasource.ExecScalar(sql));
		}
	}
}
