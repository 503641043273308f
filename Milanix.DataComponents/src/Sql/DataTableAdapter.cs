using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Milanix.CommonComponents;
using Milanix.DataComponents.Sql.Connections;

namespace Milanix.DataComponents.Sql
{    
    /// <summary>
    /// Fills and saves one DataTable through a SqlDataAdapter whose insert, update and delete
    /// commands come from a SqlCommandBuilder. The select command must return key columns for those
    /// commands to be built.
    /// </summary>
    public class DataTableAdapter : Component
    {
        private string connectionString;

        private SqlDataAdapter adapter;
        private bool clearBeforeFill;
        private SqlCommandBuilder commandBuilder;
        private SqlConnection connection;
        private string selectCommand;
        private DataTable table;
        private IContainer components = null;

        #region Konstruktory
        
        /// <summary>
        ///  Używa właściwości DataComponentsSettings.DefaultConnectionString.
        /// </summary>
        /// <param name="pSelectCommand">The p select command.</param>
        public DataTableAdapter(string pSelectCommand)
        {
            if (String.IsNullOrEmpty(pSelectCommand))
                throw new ArgumentException("pSelectCommand");

            // CurrentSettings is never null after the static constructor; the
            // DefaultConnectionString getter below throws when the string is unset.
            if (DataComponentsSettings.CurrentSettings == null)
                throw new InvalidOperationException("DefaultConnectionString");

            this.components = new Container();

            // Defaults to clearing, so a repeated Fill replaces rows instead of merging them.
            this.clearBeforeFill = true;
            this.selectCommand = pSelectCommand;
            // No table is bound here, so only Fill(DataTable) and Update(DataTable) can be used
            // with this instance.
            this.table = null;

            this.connectionString = DataComponentsSettings.DefaultConnectionString;
        }

        /// <summary>
        ///  Inicjalizuje instancję klasy DataTableAdapter.
        /// </summary>
        /// <param name="pSelectCommand">Polecenie SQL wykorzystywane do pobrania danych.</param>
        /// <param name="pConnectionString">String połączenia ze źródłem danych</param>
        /// <exception cref="System.ArgumentException">Nie podano parametru pSelectCommand, błędny string określający polecenie.</exception>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pConnectionString, brak dostępu do informacji połączeniowych.</exception>
        public DataTableAdapter(string pSelectCommand, string pConnectionString)
        {
            if (String.IsNullOrEmpty(pSelectCommand))
                throw new ArgumentException("pSelectCommand");

            if (String.IsNullOrEmpty(pConnectionString))
                throw new ArgumentNullException("pConnectionString");

            this.components = new Container();

            this.clearBeforeFill = true;
            this.selectCommand = pSelectCommand;
            this.table = null;

            this.connectionString = pConnectionString;
        }

        /// <summary>
        ///  Inicjalizuje instancję klasy DataTableAdapter. Używa właściwości DataComponentsSettings.DefaultConnectionString.
        /// </summary>
        /// <param name="pTable">Tablica danych.</param>
        /// <param name="pSelectCommand">Polecenie SQL wykorzystywane do pobrania danych.</param>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pTable, błędny obiekt tablicy danych.</exception>
        /// <exception cref="System.ArgumentException">Nie podano parametru pSelectCommand, błędny string określający polecenie.</exception>
        public DataTableAdapter(DataTable pTable, string pSelectCommand)
        {
            if (String.IsNullOrEmpty(pSelectCommand))
                throw new ArgumentException("pSelectCommand");

            if (pTable == null)
                throw new ArgumentNullException("pTable");

            if (DataComponentsSettings.DefaultConnectionString == null)
                throw new InvalidOperationException("DefaultConnectionString");

            this.components = new Container();

            this.clearBeforeFill = true;
            this.selectCommand = pSelectCommand;
            this.table = pTable;

            this.connectionString = DataComponentsSettings.DefaultConnectionString;
        }

        /// <summary>
        ///  Inicjalizuje instancję klasy DataTableAdapter.
        /// </summary>
        /// <param name="pTable">Tablica danych.</param>
        /// <param name="pSelectCommand">Polecenie SQL wykorzystywane do pobrania danych.</param>
        /// <param name="pConnectionString">String połączenia ze źródłem danych</param>
        /// <exception cref="System.ArgumentException">Nie podano parametru pSelectCommand, błędny string określający polecenie.</exception>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pTable, błędny obiekt tablicy danych.</exception>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pConnectionString, brak dostępu do informacji połączeniowych.</exception>
        public DataTableAdapter(DataTable pTable, string pSelectCommand, 
                                string pConnectionString)
        {
            if (String.IsNullOrEmpty(pSelectCommand))
                throw new ArgumentException("pSelectCommand");

            if (pTable == null)
                throw new ArgumentNullException("pTable");

            if (String.IsNullOrEmpty(pConnectionString))
                throw new ArgumentNullException("pConnectionString");

            this.components = new Container();

            this.clearBeforeFill = true;
            this.selectCommand = pSelectCommand;
            this.table = pTable;

            this.connectionString = pConnectionString;
        }

        #endregion konstruktory

        /// <summary>
        /// Wypełnia obiekt DataTable danymi bieżącego źródła danych.
        /// </summary>
        /// <exception cref="System.ArgumentException">Nieustawiona właściwość SelectCommand dla obiektu DataTableAdapter.</exception>
        /// <exception cref="System.InvalidOperationException">Brak połączenia ze źródłem danych.</exception>
        public int Fill()
        {
            if (this.clearBeforeFill)
            {
                // Throws NullReferenceException when no table was passed to the constructor.
                this.table.Clear();
            }

            // The adapter and its commands are built on first use, which opens the connection.
            return this.Adapter.Fill(table);
        }

        /// <summary>
        /// Wypełnia obiekt DataTable z ustalonymi wartościami z bazy danych.
        /// </summary>
        /// <param name="pTable">Tablica DataTable określonego typu.</param>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pTable.</exception>
        /// <exception cref="System.ArgumentException">Nieustawiona właściwość SelectCommand dla obiektu DataTableAdapter.</exception>
        /// <exception cref="System.InvalidOperationException">Brak połączenia ze źródłem danych.</exception>
        public int Fill(DataTable pTable)
        {
            if (pTable == null)
                throw new ArgumentNullException("pTable");

            if (this.clearBeforeFill)
            {
                pTable.Clear();
            }

            try
            {
                return this.Adapter.Fill(pTable);
            }
            catch (ConstraintException)
            {
                DataRow[] rows;

                // Only rows flagged with errors are returned; they are written to debug output
                // before the exception is rethrown unchanged.
                rows = pTable.GetErrors();

                System.Diagnostics.Debug.WriteLine
                    ("Błędy wiersza tabeli ('" + pTable.TableName + "'):" + rows.Length.ToString());
                for (int index = 0; index < rows.Length; index++)
                {
                    System.Diagnostics.Debug.WriteLine(rows[index].RowError);
                    foreach (DataColumn column in rows[index].GetColumnsInError())
                    {
                        System.Diagnostics.Debug.WriteLine(column.ColumnName + ":" + 
                                                           rows[index].GetColumnError(column));
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Inicjalizuje instancję obiektu Adapter.
        /// </summary>
        private void InitAdapter()
        {
            // The command builder needs the select command and an open connection to read the
            // schema, so the adapter must exist before the commands are generated.
            this.adapter = new SqlDataAdapter(this.selectCommand, this.Connection);

            this.CommandBuilder.DataAdapter = this.adapter;

            // Passing true makes the generated parameters use column names instead of positional
            // names.
            this.adapter.UpdateCommand = this.CommandBuilder.GetUpdateCommand(true);
            this.adapter.InsertCommand = this.CommandBuilder.GetInsertCommand(true);
            this.adapter.DeleteCommand = this.CommandBuilder.GetDeleteCommand(true);
        }

        /// <summary>
        ///  Używa się tej metody do propagowania zmian wykonanych w DataTable do oryginalnych danych w źródle danych.
        /// </summary>
        public int Update()
        {
            int result = -1;

            try
            {
                result = Adapter.Update(table);
            }
            catch (SqlException ex)
            {
                // Handle returning true means the user chose to retry, so Update runs again; there
                // is no limit on the number of retries.
                if (ExceptionHandler.Handle(ex, true))
                    return this.Update();
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Używa się tej metody do propagowania zmian wykonanych w DataTable do oryginalnych danych w źródle danych.
        /// </summary>
        /// <param name="pTable">Tabela danych.</param>
        /// <exception cref="System.ArgumentNullException">Nie podano parametru pTable.</exception>
        /// <exception cref="System.ArgumentException">Nieustawiona właściwość SelectCommand dla obiektu DataTableAdapter.</exception>
        public int Update(DataTable pTable)
        {
            if (pTable == null)
                throw new ArgumentNullException("pTable");

            int result = -1;

            try
            {
                result = Adapter.Update(pTable);
            }
            catch (SqlException ex)
            {
                // As in Update(): a declined retry passes the error on to the caller.
                if (ExceptionHandler.Handle(ex, true))
                    return this.Update(pTable);
                else
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Zwalnia zasoby komponentu.
        /// </summary>
        /// <param name="disposing">true wartość dla managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is read, not Connection, which would open a connection only to close it.
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pobiera obiekt DataAdapter.
        /// </summary>
        public SqlDataAdapter Adapter
        {
            get
            {
                if (adapter == null)
                {
                    InitAdapter();
                }

                return adapter;
            }
        }

        /// <summary>
        /// Udostępnia lub ustawia wartość określającą czy zbiór ma zostać poprzednio wyczyszczony.
        /// </summary>
        public bool ClearBeforeFill
        {
            get { return clearBeforeFill; }
            set { clearBeforeFill = value; }
        }

        internal SqlCommandBuilder CommandBuilder
        {
            get
            {
                if (commandBuilder == null)
                {
                    commandBuilder = new SqlCommandBuilder();
                }

                return commandBuilder;
            }
        }

        /// <summary>
        /// Udostępnia obiekt SqlConnection używany przez aktualizowane instancje obiektu DataAdapter.
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    // Opened lazily from the stored connection string on first access.
                    connection = ConnectionsPool.Open(connectionString);
                }

                return connection;
            }
            set
            {
                connection = value;

                // Reading Adapter builds the adapter and its commands first if needed, so the
                // setter can open the old connection before the new one is applied.
                if (Adapter.SelectCommand != null)
                {
                    this.Adapter.SelectCommand.Connection = connection;
                }

                if (Adapter.InsertCommand != null)
                {
                    this.Adapter.InsertCommand.Connection = connection;
                }

                if (Adapter.UpdateCommand != null)
                {
                    this.Adapter.UpdateCommand.Connection = connection;
                }

                if (Adapter.DeleteCommand != null)
                {
                    this.Adapter.DeleteCommand.Connection = connection;
                }
            }
        }
    }
}
