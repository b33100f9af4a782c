/*
 * Generic SQLite data access. Each public method opens its own connection from the
 * ConnectionString entry, runs one statement, and disposes the connection. Values are bound as
 * positional parameters @p0, @p1, … taken from a values array. Model mapping works by reflection:
 * GetModelList copies columns into same-named public properties, and Add and Update build their
 * column lists from the properties that are non-null. Table names and where clauses are
 * concatenated into the SQL text; only values travel as parameters.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Text;
using Mono.Data.Sqlite;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 数据访问：打开 SQLite 连接（连接字符串 ConnectionString，见 web.config）、执行查询、把行映射为 Model
    /// </summary>
    internal static class DbHelperSQLite
    {
        private static SqliteConnection Open()
        {
            // A new open connection on every call; the caller must dispose it, which Query and
            // Execute do with using.
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
            conn.Open();
            return conn;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // Parameter names follow array position, so values[i] binds to @pi in the SQL; a null
            // value is sent as DBNull and becomes SQL NULL.
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>
        /// 查询，值以 @p0、@p1… 传入
        /// </summary>
        public static DataSet Query(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                DataSet ds = new DataSet();
                // The adapter fills the DataSet before the connection is disposed; the first
                // result set becomes Tables[0].
                new SqliteDataAdapter(Command(conn, sql, values)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行语句，返回影响的行数
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                // The affected-row count is what Add, Update and DeleteList test to decide
                // success.
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 按调用者给的条件取出 Model 列表
        /// </summary>
        public static List<T> GetModelList<T>(string table, string strWhere, params object[] values) where T : new()
        {
            List<T> list = new List<T>();
            // Every @pN marker in strWhere needs a matching entry in values; with no values, the
            // condition must hold no markers.
            DataTable dt = Query("select * from " + table + " where " + strWhere, values).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                T model = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties())
                {
                    // DataTable column lookup by name ignores case, so a property Id matches an id
                    // column. A property with no column, or with a NULL cell, keeps its default: 0
                    // for int, null for int?.
                    if (dt.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                    {
                        // ChangeType needs the non-nullable target, so for int? it converts to
                        // int; for example, a cell holding long 5 becomes int 5 before assignment.
                        p.SetValue(model, Convert.ChangeType(row[p.Name], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType), null);
                    }
                }
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 按 id 取一个 Model，没有时为 null
        /// </summary>
        public static T GetModel<T>(string table, int id) where T : class, new()
        {
            List<T> list = GetModelList<T>(table, "id=@p0", id);
            // If several rows share the id, the first one returned by the query wins.
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 插入 Model 中有值的列（id 由数据库给出，没有值的列取表的默认值）
        /// </summary>
        public static bool Add(string table, object model)
        {
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                object value = p.GetValue(model, null);
                // Null properties and the id property are skipped, so the database supplies id and
                // defaults. Value-type properties such as int are never null, so they are always
                // inserted, even when they are 0.
                if (value != null && !p.Name.Equals("id", StringComparison.OrdinalIgnoreCase))
                {
                    columns.Add(p.Name);
                    values.Add(value);
                }
            }
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                // Builds "@p0,@p1,…" in the same order as columns; for example, two values give
                // "@p0,@p1".
                names.Append(i == 0 ? "@p0" : ",@p" + i);
            }
            // True only when exactly one row was inserted.
            return Execute("insert into " + table + " (" + string.Join(",", columns) + ") values (" + names + ")", values.ToArray()) == 1;
        }

        /// <summary>
        /// 按 id 更新 Model 中有值的列
        /// </summary>
        public static bool Update(string table, object model)
        {
            StringBuilder sets = new StringBuilder();
            List<object> values = new List<object>();
            object id = null;
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                object value = p.GetValue(model, null);
                // The id property is captured for the where clause rather than set. A null
                // property is skipped, so its column keeps its stored value; int properties always
                // overwrite.
                if (p.Name.Equals("id", StringComparison.OrdinalIgnoreCase))
                {
                    id = value;
                }
                else if (value != null)
                {
                    // The parameter number equals values.Count before the add; for example, title
                    // and then hot give "title=@p0,hot=@p1".
                    sets.Append((values.Count == 0 ? "" : ",") + p.Name + "=@p" + values.Count);
                    values.Add(value);
                }
            }
            // id goes last, so its parameter number equals the count of set columns (@p2 in the
            // example above). If the model has no id property, null is bound, no row matches, and
            // the result is false.
            values.Add(id);
            // True only when exactly one row changed.
            return Execute("update " + table + " set " + sets + " where id=@p" + (values.Count - 1), values.ToArray()) == 1;
        }

        /// <summary>
        /// 删除 "1,2,3" 中的各个 id
        /// </summary>
        public static bool DeleteList(string table, string idlist)
        {
            // Every comma-separated piece must parse as an int, or int.Parse throws before
            // anything is deleted; for example, "1,,2" throws. Spaces around a number are
            // accepted.
            string[] ids = idlist.Split(',');
            string[] names = new string[ids.Length];
            object[] values = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "@p" + i;
                values[i] = int.Parse(ids[i]);
            }
            // True when at least one listed id existed; for example, "3,7" binds @p0=3 and @p1=7.
            return Execute("delete from " + table + " where id in (" + string.Join(",", names) + ")", values) > 0;
        }

        /// <summary>
        /// 最大的 id 加一
        /// </summary>
        public static int GetMaxId(string table)
        {
            // ifnull turns the max of an empty table into 0, so the result starts at 1; ids 1, 2
            // and 9 give 10.
            return Convert.ToInt32(Query("select ifnull(max(id),0)+1 from " + table).Tables[0].Rows[0][0]);
        }
    }
}
