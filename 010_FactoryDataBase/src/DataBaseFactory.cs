/*
 * Creates a database object from a class name by reflection and turns null values into
 * DBNull.Value so they can be sent as command parameter values.
 */
using System;
using System.Reflection;

namespace FactoryDataBase
{
    public class DataBaseFactory
    {
        public static IDataBase CreateDataBase(string str)
        {
            Assembly assembly = Assembly.Load("FactoryDataBase");
            // The name is prefixed with the namespace, so "SqlServerData" creates
            // FactoryDataBase.SqlServerData; if no such type exists, or it does not implement
            // IDataBase, the method returns null.
            object result = assembly.CreateInstance("FactoryDataBase." + str);
            return result as IDataBase;
        }
        public static object ConvertEmptyOrNull(object obj)
        {
            if (obj == null)
                return DBNull.Value;
            else
                return obj;
        }
    }
}
