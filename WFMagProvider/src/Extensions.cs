/*
 * Runs a raw SQL string over a LINQ to SQL DataContext's connection and streams each result row as
 * an array of name/value pairs. Because the method is an iterator, opening the connection and
 * running the query wait until the caller starts enumerating. The connection is closed when the
 * reader is disposed, which happens at the end of enumeration or when the caller stops early.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Collections;

// http://stackoverflow.com/questions/19237476/execute-dynamic-sql-query-using-linq

namespace WFMagProvider
{
    public static class Extensions
    {
        public static IEnumerable<object[]> ExecuteQuery(this DataContext ctx, String query)
        {
            using (DbCommand cmd = ctx.Connection.CreateCommand())
            {
                cmd.CommandText = query;
                // Open throws if the connection is already open, so one enumeration must finish or
                // be disposed before another begins on the same context.
                ctx.Connection.Open();
                DbDataReader r;
                // CloseConnection ties the connection to the reader. If ExecuteReader fails, no
                // reader exists, so the catch closes the connection by hand before rethrowing.
                try { r = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection); }
                catch { ctx.Connection.Close(); throw; }
                using (r)
                    while (r.Read())
                    {
                        // Each element is a boxed KeyValuePair of column name and value text, not
                        // the raw value. A DBNull column becomes an empty string.
                        var values = new object[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++)
                            values[i] = new KeyValuePair<string, string>(r.GetName(i), r.GetValue(i).ToString());

                        yield return values;
                    }
            }
        }
    }
}
