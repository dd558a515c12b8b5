namespace BrineTo
{
    using System.Data;
    using MySqlConnector;

    public class ConnectDb
    {
        private MySqlConnection con = new MySqlConnection("Server=localhost;Database=BrineTo;User ID=brineto;Password=brineto;CharSet=utf8mb4");

        public void connect()
        {
            if (this.con.State == ConnectionState.Closed)
            {
                this.con.Open();
            }
        }

        public void disconnect()
        {
            this.con.Close();
        }

        public void docommand(string sql)
        {
            new MySqlCommand(sql, this.con).ExecuteNonQuery();
        }

        public DataTable select(string sql)
        {
            DataTable dt = new DataTable();
            new MySqlDataAdapter(sql, this.con).Fill(dt);
            return dt;
        }
    }
}
