using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace _277374_RiaServicesExample.Web
{
    /// <summary>One change of a change set, as the client sends it: the entity's values by column name.</summary>
    public record ChangeSetEntry(int Id, string Operation, string EntityType, Dictionary<string, JsonElement> Entity, Dictionary<string, JsonElement> OriginalEntity);

    /// <summary>The Northwind domain service: queries the customers and products, and applies change sets.</summary>
    public class NorthwindService
    {
        static readonly string[] Tables = { "Customers", "Products" };
        readonly string connectionString;

        public NorthwindService(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public List<Dictionary<string, object>> GetCustomers() => Query("Customers");

        public List<Dictionary<string, object>> GetProducts() => Query("Products");

        /// <summary>Applies the whole change set in one transaction and returns the entries as applied.</summary>
        public List<ChangeSetEntry> SubmitChanges(List<ChangeSetEntry> changeSet)
        {
            using var connection = Open();
            using var transaction = connection.BeginTransaction();
            foreach (var entry in changeSet)
            {
                var table = Tables.Single(t => t == entry.EntityType);
                var columns = new List<string>();
                string key = null;
                var generatedKey = false;
                using (var info = new SqliteCommand($"PRAGMA table_info({table})", connection, transaction).ExecuteReader())
                    while (info.Read())
                    {
                        columns.Add(info.GetString(1));
                        // Columns 1, 2 and 5 of table_info are the name, the declared type and the
                        // position in the primary key. A value of 1 marks the first key column. An
                        // INTEGER key is the rowid alias, so SQLite generates it on insert.
                        if (info.GetInt32(5) == 1) (key, generatedKey) = (info.GetString(1), info.GetString(2) == "INTEGER");
                    }
                var command = new SqliteCommand(null, connection, transaction);
                // These are the table's columns, in table order, that the entry actually carries.
                // An insert leaves out a generated key, so SQLite assigns it instead of taking the
                // client's value.
                var values = columns.Where(entry.Entity.ContainsKey).Where(c => !(entry.Operation == "Insert" && generatedKey && c == key)).ToList();
                foreach (var column in values) command.Parameters.AddWithValue("@" + column, Value(entry.Entity[column]));
                // The key comes from OriginalEntity when it is sent, so an update that changes the
                // key still finds the row by its old value. Inserts get this parameter too but
                // never use it.
                command.Parameters.AddWithValue("@original", Value((entry.OriginalEntity ?? entry.Entity)[key]));
                command.CommandText = entry.Operation switch
                {
                    "Insert" => $"INSERT INTO {table} ({string.Join(", ", values)}) VALUES ({string.Join(", ", values.Select(c => "@" + c))})",
                    "Update" => $"UPDATE {table} SET {string.Join(", ", values.Select(c => c + " = @" + c))} WHERE {key} = @original",
                    "Delete" => $"DELETE FROM {table} WHERE {key} = @original",
                    _ => throw new ArgumentException("Unknown operation " + entry.Operation),
                };
                command.ExecuteNonQuery();
                // last_insert_rowid is per connection, so it reads back the row inserted just
                // above. The new key replaces the client's placeholder in the entry that is
                // returned.
                if (entry.Operation == "Insert" && generatedKey)
                {
                    command.CommandText = "SELECT last_insert_rowid()";
                    entry.Entity[key] = JsonSerializer.SerializeToElement(command.ExecuteScalar());
                }
            }
            // Nothing is committed until every entry has succeeded. If any statement throws, the
            // transaction is disposed uncommitted, which rolls the whole change set back.
            transaction.Commit();
            return changeSet;
        }

        List<Dictionary<string, object>> Query(string table)
        {
            using var connection = Open();
            using var reader = new SqliteCommand($"SELECT * FROM {table}", connection).ExecuteReader();
            var rows = new List<Dictionary<string, object>>();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, i =>
                    reader.IsDBNull(i) ? null : reader.GetDataTypeName(i) == "BIT" ? reader.GetBoolean(i) : reader.GetValue(i)));
            return rows;
        }

        SqliteConnection Open()
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Maps a JSON value to a SQLite parameter. For example, 3 gives 3L, 2.5 gives 2.5, true
        /// gives 1, and null, objects or arrays give DBNull.
        /// </summary>
        static object Value(JsonElement value) => value.ValueKind switch
        {
            JsonValueKind.String => value.GetString(),
            JsonValueKind.Number => value.TryGetInt64(out var integer) ? integer : value.GetDouble(),
            JsonValueKind.True => 1,
            JsonValueKind.False => 0,
            _ => DBNull.Value,
        };
    }
}
