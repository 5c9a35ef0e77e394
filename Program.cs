/*
 * Keeps a reader open on one command while a second command on the same connection begins a
 * transaction, inserts, reads and commits, then closes the first reader; any exception's message
 * is printed.
 */
using System;
using System.Data.SqlClient;

namespace MARSTrans {
    class Program {
        static void Main(string[] args) {
            // Multiple active result sets must be enabled here for cmd2 to execute while dr1 is
            // still open.
            using (SqlConnection conn = new SqlConnection("server=.;integrated security=sspi;database=pubs;multipleactiveresultsets=true")) {
                using (SqlCommand cmd1 = new SqlCommand("insert jobs values('cmd1', 10, 10);select * from jobs;insert jobs values('cmd1', 10, 10)", conn))
                using (SqlCommand cmd2 = new SqlCommand("insert jobs values('cmd2', 20, 20);select * from jobs", conn)) {
                    try {
                        conn.Open();
                        // This replaces the constructor text, so cmd1 runs only one insert.
                        cmd1.CommandText = "insert jobs values('cmd1', 10, 10);select * from jobs";

                        SqlDataReader dr1 = cmd1.ExecuteReader();
                        cmd2.CommandText = "begin tran;insert jobs values('bobaaa', 20, 20);select * from jobs";
                        SqlDataReader dr2 = cmd2.ExecuteReader();

                        for (int rowCount = 0; dr2.Read(); rowCount++)
                            ;
                        // The reader must be closed before cmd2 executes the commit.
                        dr2.Close();

                        cmd2.CommandText = "commit";
                        cmd2.ExecuteNonQuery();

                        dr1.Close();
                    }
                    catch (Exception e) {
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }
    }
}
