/*
 * Reads every row of the employee table through the "empConn" connection string and returns each
 * as an Employee holding its id and two name fields. CreateEmpData is an instance method but uses
 * none of its own fields, so any Employee, even a blank one, can build the list.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace TestCompositeControls
{
    public class Employee
    {
        int empId;
        string empFirstName, empLastName;
        public int EmpId
        {
            get { return empId;}
            set { empId = value;}
        }

        public string EmpFirstName
        {
            get { return empFirstName;}
            set { empFirstName = value;}
        }

        public string EmpLastName
        {
            get { return empLastName;}
            set { empLastName = value;}
        }

        public List<Employee> CreateEmpData()
        {
            List<Employee> empList = new List<Employee>();
            DataSet empDs = new DataSet();
            string empConn = ConfigurationManager.ConnectionStrings["empConn"].ConnectionString;
            SqlConnection empSqlConn = new SqlConnection(empConn);
            empSqlConn.Open();
            string empCmd = "select * from employee";
            SqlDataAdapter empAdap = new SqlDataAdapter(empCmd,empSqlConn);
            // Fill places the query result in the DataSet's first table, which the loop below
            // reads as Tables[0].
            empAdap.Fill(empDs);
            empSqlConn.Close();
            // An empty table gives an empty list, never null.
            for(int i=0;i<empDs.Tables[0].Rows.Count;i++)
            {
                Employee emp = new Employee();
                emp.EmpId = Convert.ToInt32(empDs.Tables[0].Rows[i]["EmpId"]);
                // A database null in a name column becomes an empty string through
                // Convert.ToString.
                emp.EmpFirstName = Convert.ToString(empDs.Tables[0].Rows[i]["EmpFirstName"]);
                emp.EmpLastName = Convert.ToString(empDs.Tables[0].Rows[i]["EmpLastName"]);
                empList.Add(emp);
            }
            return empList;
        }
    }
}
