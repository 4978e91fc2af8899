// Sustituto de System.Data.OleDb con el proveedor Jet (Microsoft.Jet.OLEDB.4.0), que no existe
// fuera de Windows: no es el proveedor real. Estas clases se compilan dentro del programa y pasan
// el SQL a SQLite por medio de Mono.Data.Sqlite; bd1.mdb es aquí un fichero SQLite.
// Del SQL de Jet sólo traducen las formas que usa el programa: "DELETE * FROM t ...",
// "DELETE t.* FROM t INNER JOIN ... WHERE ..." y "UPDATE t SET t.a = ...". Los parámetros "?" se
// enlazan por posición.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbException : DbException
	{
		internal OleDbException(string mensaje, Exception interna) : base(mensaje, interna)
		{
		}
	}

	public class OleDbConnection : DbConnection
	{
		private string cadena = "";
		private SqliteConnection interna;
		private List<OleDbDataReader> lectores = new List<OleDbDataReader>();

		/// <summary>
		/// Never raised by this stub; the real connection raises it for messages sent by the
		/// provider.
		/// </summary>
		public event OleDbInfoMessageEventHandler InfoMessage;

		public OleDbConnection()
		{
		}

		public OleDbConnection(string cadenaConexion)
		{
			cadena = cadenaConexion;
		}

		public override string ConnectionString
		{
			get { return cadena; }
			set { cadena = value ?? ""; }
		}

		/// <summary>
		/// El fichero de "Data Source" de la cadena de Jet, con barras de Unix.
		/// </summary>
		public override string DataSource
		{
			get
			{
				Match m = Regex.Match(cadena, "Data Source\\s*=\\s*\"?([^\";]*)", RegexOptions.IgnoreCase);
				return m.Success ? m.Groups[1].Value.Replace('\\', '/') : "";
			}
		}

		public override string Database
		{
			get { return DataSource; }
		}

		public override string ServerVersion
		{
			// A fixed string here; the real connection reports the version that the provider
			// returns.
			get { return "04.00.0000"; }
		}

		public override ConnectionState State
		{
			get { return interna == null ? ConnectionState.Closed : interna.State; }
		}

		internal SqliteConnection Interna
		{
			get
			{
				if (State != ConnectionState.Open)
					throw new InvalidOperationException("La conexión no está abierta.");
				return interna;
			}
		}

		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("La conexión ya está abierta.");
			// Como Jet, no se crea un fichero que no existe.
			if (!File.Exists(DataSource))
				throw new OleDbException("No se encuentra el archivo '" + DataSource + "'.", null);
			SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
			sb.DataSource = DataSource;
			sb.FailIfMissing = true;
			sb.DefaultTimeout = 30;
			interna = new SqliteConnection(sb.ToString());
			try
			{
				interna.Open();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		public override void Close()
		{
			foreach (OleDbDataReader lector in lectores.ToArray())
				lector.Close();
			lectores.Clear();
			if (interna != null)
			{
				interna.Close();
				interna.Dispose();
				interna = null;
			}
		}

		internal void Registrar(OleDbDataReader lector, bool alta)
		{
			if (alta)
				lectores.Add(lector);
			else
				lectores.Remove(lector);
		}

		public new OleDbCommand CreateCommand()
		{
			OleDbCommand comando = new OleDbCommand();
			comando.Connection = this;
			return comando;
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		/// <summary>
		/// Transactions always throw NotSupportedException here, while the real connection supports
		/// BeginTransaction.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel nivel)
		{
			throw new NotSupportedException();
		}

		public override void ChangeDatabase(string nombre)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public class OleDbCommand : DbCommand
	{
		private OleDbConnection conexion;
		private OleDbParameterCollection parametros = new OleDbParameterCollection();

		/// <summary>
		/// Null until set here; the real getter returns an empty string instead of null.
		/// </summary>
		public override string CommandText { get; set; }
		/// <summary>
		/// Starts at 0 here and is never passed to SQLite; the real command defaults to 30 seconds.
		/// </summary>
		public override int CommandTimeout { get; set; }
		/// <summary>
		/// Starts as 0, which is not CommandType.Text as in the real command, and is ignored when
		/// running.
		/// </summary>
		public override CommandType CommandType { get; set; }
		/// <summary>
		/// Starts false here, while the real command starts true.
		/// </summary>
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbTransaction DbTransaction { get; set; }

		public new OleDbConnection Connection
		{
			get { return conexion; }
			set { conexion = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return conexion; }
			set { conexion = (OleDbConnection)value; }
		}

		public new OleDbParameterCollection Parameters
		{
			get { return parametros; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parametros; }
		}

		/// <summary>
		/// Does nothing here; the real command tries to cancel the running statement.
		/// </summary>
		public override void Cancel()
		{
		}

		/// <summary>
		/// Does nothing here; the real command prepares the statement on the provider.
		/// </summary>
		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>
		/// Pasa el SQL de Jet a SQLite (sólo las formas de DELETE que SQLite no acepta).
		/// </summary>
		internal static string Traducir(string sql)
		{
			sql = (sql ?? "").Trim().TrimEnd(';');
			sql = Regex.Replace(sql, "^DELETE\\s+\\*\\s+FROM\\s", "DELETE FROM ", RegexOptions.IgnoreCase);
			Match m = Regex.Match(sql, "^DELETE\\s+(\\w+)\\.\\*\\s+FROM\\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m.Success)
				sql = "DELETE FROM " + m.Groups[1].Value + " WHERE rowid IN (SELECT " + m.Groups[1].Value + ".rowid FROM " + m.Groups[2].Value + ")";
			// "UPDATE t SET t.a = ?": SQLite no acepta el nombre de la tabla delante de la columna.
			m = Regex.Match(sql, "^UPDATE\\s+(\\w+)\\s+SET\\s+(.*?)(\\sWHERE\\s.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m.Success)
				sql = "UPDATE " + m.Groups[1].Value + " SET " + Regex.Replace(m.Groups[2].Value, "\\b" + m.Groups[1].Value + "\\.", "") + m.Groups[3].Value;
			return sql;
		}

		/// <summary>
		/// Un comando de SQLite nuevo en cada ejecución, con los parámetros en orden.
		/// </summary>
		private SqliteCommand CrearComando()
		{
			if (conexion == null)
				throw new InvalidOperationException("El comando no tiene conexión.");
			SqliteCommand comando = conexion.Interna.CreateCommand();
			comando.CommandText = Traducir(CommandText);
			foreach (OleDbParameter p in parametros)
			{
				// DateTime values go to SQLite as text, where the real provider binds them as date
				// values.
				object valor = p.Value ?? DBNull.Value;
				// Las fechas se guardan como texto ordenable; a medianoche sólo el día.
				if (valor is DateTime)
					valor = ((DateTime)valor).ToString(((DateTime)valor).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
				SqliteParameter sp = new SqliteParameter();
				sp.Value = valor;
				comando.Parameters.Add(sp);
			}
			return comando;
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior comportamiento)
		{
			SqliteCommand comando = CrearComando();
			try
			{
				return new OleDbDataReader(conexion, comando, comando.ExecuteReader(comportamiento));
			}
			catch (SqliteException e)
			{
				comando.Dispose();
				throw new OleDbException(e.Message, e);
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior comportamiento)
		{
			return ExecuteReader(comportamiento);
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand comando = CrearComando())
			{
				try
				{
					return comando.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw new OleDbException(e.Message, e);
				}
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand comando = CrearComando())
			{
				try
				{
					return comando.ExecuteScalar();
				}
				catch (SqliteException e)
				{
					throw new OleDbException(e.Message, e);
				}
			}
		}
	}

	public class OleDbParameter : DbParameter
	{
		public OleDbParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OleDbParameter(string nombre, object valor) : this()
		{
			ParameterName = nombre;
			Value = valor;
		}

		public OleDbParameter(string nombre, OleDbType tipo, int tamano, string columna) : this()
		{
			ParameterName = nombre;
			OleDbType = tipo;
			Size = tamano;
			SourceColumn = columna;
		}

		public OleDbParameter(string nombre, OleDbType tipo, int tamano, ParameterDirection direccion, bool admiteNulos,
			byte precision, byte escala, string columna, DataRowVersion version, object valor)
			: this(nombre, tipo, tamano, columna)
		{
			Direction = direccion;
			IsNullable = admiteNulos;
			SourceVersion = version;
			Value = valor;
		}

		/// <summary>
		/// OleDbType and DbType are independent here; in the real class setting either one also
		/// sets the other.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }

		/// <summary>
		/// Does nothing here, while the real parameter goes back to inferring its type from Value.
		/// </summary>
		public override void ResetDbType()
		{
		}
	}

	public class OleDbParameterCollection : DbParameterCollection
	{
		private List<OleDbParameter> lista = new List<OleDbParameter>();

		/// <summary>
		/// No checks here; the real Add throws on null and on a parameter that already belongs to
		/// another collection.
		/// </summary>
		public OleDbParameter Add(OleDbParameter parametro)
		{
			lista.Add(parametro);
			return parametro;
		}

		public OleDbParameter AddWithValue(string nombre, object valor)
		{
			return Add(new OleDbParameter(nombre, valor));
		}

		public void AddRange(OleDbParameter[] parametros)
		{
			lista.AddRange(parametros);
		}

		public new OleDbParameter this[int indice]
		{
			get { return lista[indice]; }
		}

		public override int Count
		{
			get { return lista.Count; }
		}

		public override object SyncRoot
		{
			get { return lista; }
		}

		public override int Add(object valor)
		{
			lista.Add((OleDbParameter)valor);
			return lista.Count - 1;
		}

		public override void AddRange(Array valores)
		{
			foreach (object v in valores)
				Add(v);
		}

		public override void Clear()
		{
			lista.Clear();
		}

		public override bool Contains(object valor)
		{
			return lista.Contains(valor as OleDbParameter);
		}

		public override bool Contains(string nombre)
		{
			return IndexOf(nombre) >= 0;
		}

		public override void CopyTo(Array destino, int indice)
		{
			((ICollection)lista).CopyTo(destino, indice);
		}

		public override IEnumerator GetEnumerator()
		{
			return lista.GetEnumerator();
		}

		protected override DbParameter GetParameter(int indice)
		{
			return lista[indice];
		}

		protected override DbParameter GetParameter(string nombre)
		{
			return lista[IndexOf(nombre)];
		}

		public override int IndexOf(object valor)
		{
			return lista.IndexOf(valor as OleDbParameter);
		}

		public override int IndexOf(string nombre)
		{
			return lista.FindIndex(p => p.ParameterName == nombre);
		}

		public override void Insert(int indice, object valor)
		{
			lista.Insert(indice, (OleDbParameter)valor);
		}

		public override void Remove(object valor)
		{
			lista.Remove(valor as OleDbParameter);
		}

		public override void RemoveAt(int indice)
		{
			lista.RemoveAt(indice);
		}

		public override void RemoveAt(string nombre)
		{
			lista.RemoveAt(IndexOf(nombre));
		}

		protected override void SetParameter(int indice, DbParameter valor)
		{
			lista[indice] = (OleDbParameter)valor;
		}

		protected override void SetParameter(string nombre, DbParameter valor)
		{
			lista[IndexOf(nombre)] = (OleDbParameter)valor;
		}
	}

	/// <summary>
	/// Lector sobre el de SQLite; al cerrarse libera su comando, y la conexión lo cierra al
	/// cerrarse ella.
	/// </summary>
	public class OleDbDataReader : DbDataReader
	{
		private OleDbConnection conexion;
		private SqliteCommand comando;
		private SqliteDataReader lector;

		internal OleDbDataReader(OleDbConnection con, SqliteCommand com, SqliteDataReader lec)
		{
			conexion = con;
			comando = com;
			lector = lec;
			conexion.Registrar(this, true);
		}

		public override void Close()
		{
			if (lector.IsClosed)
				return;
			lector.Close();
			comando.Dispose();
			conexion.Registrar(this, false);
		}

		public override bool Read()
		{
			try
			{
				return lector.Read();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		public override bool NextResult() { return lector.NextResult(); }
		public override int Depth { get { return lector.Depth; } }
		public override int FieldCount { get { return lector.FieldCount; } }
		public override bool HasRows { get { return lector.HasRows; } }
		public override bool IsClosed { get { return lector.IsClosed; } }
		public override int RecordsAffected { get { return lector.RecordsAffected; } }
		public override object this[int i] { get { return lector[i]; } }
		public override object this[string nombre] { get { return lector[nombre]; } }
		public override bool GetBoolean(int i) { return lector.GetBoolean(i); }
		public override byte GetByte(int i) { return lector.GetByte(i); }
		public override long GetBytes(int i, long o, byte[] b, int bo, int n) { return lector.GetBytes(i, o, b, bo, n); }
		public override char GetChar(int i) { return lector.GetChar(i); }
		public override long GetChars(int i, long o, char[] b, int bo, int n) { return lector.GetChars(i, o, b, bo, n); }
		public override string GetDataTypeName(int i) { return lector.GetDataTypeName(i); }
		public override DateTime GetDateTime(int i) { return lector.GetDateTime(i); }
		public override decimal GetDecimal(int i) { return lector.GetDecimal(i); }
		public override double GetDouble(int i) { return lector.GetDouble(i); }
		public override IEnumerator GetEnumerator() { return lector.GetEnumerator(); }
		public override Type GetFieldType(int i) { return lector.GetFieldType(i); }
		public override float GetFloat(int i) { return lector.GetFloat(i); }
		public override Guid GetGuid(int i) { return lector.GetGuid(i); }
		public override short GetInt16(int i) { return lector.GetInt16(i); }
		public override int GetInt32(int i) { return lector.GetInt32(i); }
		public override long GetInt64(int i) { return lector.GetInt64(i); }
		public override string GetName(int i) { return lector.GetName(i); }
		public override int GetOrdinal(string nombre) { return lector.GetOrdinal(nombre); }
		public override DataTable GetSchemaTable() { return lector.GetSchemaTable(); }
		public override string GetString(int i) { return lector.GetString(i); }
		public override object GetValue(int i) { return lector.GetValue(i); }
		public override int GetValues(object[] valores) { return lector.GetValues(valores); }
		public override bool IsDBNull(int i) { return lector.IsDBNull(i); }
	}

	public class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
	{
		public new OleDbCommand SelectCommand { get; set; }
		public new OleDbCommand InsertCommand { get; set; }
		public new OleDbCommand UpdateCommand { get; set; }
		public new OleDbCommand DeleteCommand { get; set; }

		IDbCommand IDbDataAdapter.SelectCommand
		{
			get { return SelectCommand; }
			set { SelectCommand = (OleDbCommand)value; }
		}

		IDbCommand IDbDataAdapter.InsertCommand
		{
			get { return InsertCommand; }
			set { InsertCommand = (OleDbCommand)value; }
		}

		IDbCommand IDbDataAdapter.UpdateCommand
		{
			get { return UpdateCommand; }
			set { UpdateCommand = (OleDbCommand)value; }
		}

		IDbCommand IDbDataAdapter.DeleteCommand
		{
			get { return DeleteCommand; }
			set { DeleteCommand = (OleDbCommand)value; }
		}
	}
}
