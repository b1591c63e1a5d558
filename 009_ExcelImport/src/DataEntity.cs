/*
 * Holds the configuration for one import. ImportStandard names a target table and an import title,
 * carries an IDataBase handle, and lists one Template per column in chEnList. Each Template maps
 * ChName to EnName and records the column's expected type, its null, repeat and database flags, a
 * default value and whether it is visible. Each Template also owns a DataExist (table, field and
 * ExistOrderly flag) and a BackData, which adds BackFieldName and a BackList dictionary. Every
 * Template constructor sets the flags explicitly, so the field initializers only decide
 * dataExistModel and backDataModel.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using FactoryDataBase;

namespace ExcelImport
{
    /// <summary>
    /// 备查数据实体类。当“数据表名、字段名、是否备查业务特殊处理(有序/无序查询)”中的任意一项
    /// 为有效值时 ，检查“数据有效性检查”实体
    /// </summary>
    [Serializable]
    public class BackData
    {
        private string backFieldName;
        public string BackFieldName
        {
            get { return backFieldName; }
            set { backFieldName = value; }
        }
        private string fieldName;
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        private string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        private bool existOrderly;
        public bool ExistOrderly
        {
            get { return existOrderly; }
            set { existOrderly = value; }
        }
        private IDataBase database;
        public IDataBase Database
        {
            get { return database; }
            set { database = value; }
        }
        /// <summary>
        /// 备查数据保存表。key，字段名；value b.c, b.d
        /// </summary>
        Dictionary<string, object> backList = new Dictionary<string, object>();
        /// <summary>
        /// Uses the default Dictionary comparer, so keys are case-sensitive. Add with an existing
        /// key throws ArgumentException, while the indexer replaces the value. The setter can swap
        /// in another dictionary, including null.
        /// </summary>
        public Dictionary<string, object> BackList
        {
            get { return backList; }
            set { backList = value; }
        }
    }
    [Serializable]
    public class Template
    {
        public Template(string chName, string enName)
        {
            this.chName = chName;
            this.enName = enName;
            // Type.GetType("System.String") yields the same object as typeof(string). Every
            // overload without a dataType parameter uses it.
            this.dataType = Type.GetType("System.String");
            this.allowNull = false;
            this.allowRepeat = false;
            this.allowDataBase = true;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }
        /// <summary>
        /// The default is taken as object, so a Type argument never binds here: new Template(a, b,
        /// typeof(int)) picks the Type overload, which is the more specific match.
        /// </summary>
        public Template(string chName, string enName, object defaultValue)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = Type.GetType("System.String");
            this.allowNull = false;
            this.allowRepeat = false;
            this.allowDataBase = true;
            this.defaultValue = defaultValue;
            this.visible = true;
            this.allowBackValue = false;
        }
        /// <summary>
        /// This is the only overload that can hide a column. Program's operator column calls it
        /// with (12, false), which gives DefaultValue 12 and Visible false while DataType stays
        /// String.
        /// </summary>
        public Template(string chName,string enName,object defaultValue,bool visible)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = Type.GetType("System.String");
            this.allowNull = false;
            this.allowRepeat = false;
            this.allowDataBase = true;
            this.defaultValue = defaultValue;
            this.visible = visible;
            this.allowBackValue = false;
        }
        public Template(string chName, string enName, Type dataType)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = dataType;
            this.allowNull = false;
            this.allowRepeat = false;
            this.allowDataBase = true;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }
        /// <summary>
        /// allowNull false here matches what the shorter overloads set, so (a, b, t, false) behaves
        /// exactly like (a, b, t).
        /// </summary>
        public Template(string chName, string enName, Type dataType, bool allowNull)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = dataType;
            this.allowNull = allowNull;
            this.allowRepeat = false;
            this.allowDataBase = true;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }
        public Template(string chName, string enName, Type dataType, bool allowNull, bool allowRepeat)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = dataType;
            this.allowNull = allowNull;
            this.allowRepeat = allowRepeat;
            this.allowDataBase = true;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }
        /// <summary>
        /// This is the only overload that sets AllowRepeat, AllowDataBase and DataExistModel
        /// together. The passed DataExist replaces the instance from the field initializer, and a
        /// null argument leaves DataExistModel null.
        /// </summary>
        public Template(string chName, string enName, Type dataType, bool allowNull, bool allowRepeat, bool allowDataBase, DataExist dataExist)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = dataType;
            this.allowNull = allowNull;
            this.allowRepeat = allowRepeat;
            this.allowDataBase = allowDataBase;
            this.dataExistModel = dataExist;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }
        /// <summary>
        /// Works like the seven-argument overload with allowRepeat fixed to false. Note that the
        /// fifth parameter here is allowDataBase, so (a, b, t, true, false, d) means allowNull true
        /// and allowDataBase false.
        /// </summary>
        public Template(string chName, string enName, Type dataType, bool allowNull, bool allowDataBase, DataExist dataExist)
        {
            this.chName = chName;
            this.enName = enName;
            this.dataType = dataType;
            this.allowNull = allowNull;
            this.allowRepeat = false;
            this.allowDataBase = allowDataBase;
            this.dataExistModel = dataExist;
            this.defaultValue = null;
            this.visible = true;
            this.allowBackValue = false;
        }

        private string chName;
        public string ChName
        {
            get { return chName; }
            set { chName = value; }
        }
        private string enName;
        public string EnName
        {
            get { return enName; }
            set { enName = value; }
        }
        private Type dataType;
        public Type DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        private bool allowNull;

        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }
        private bool allowRepeat;
        public bool AllowRepeat
        {
            get { return allowRepeat; }
            set { allowRepeat = value; }
        }
        /// <summary>
        /// Every constructor overwrites this initializer, so it never decides the final value.
        /// </summary>
        private bool allowDataBase=true;
        public bool AllowDataBase
        {
            get { return allowDataBase; }
            set { allowDataBase = value; }
        }
        /// <summary>
        /// Field initializers run before the constructor body. Overloads without a DataExist
        /// parameter therefore keep this empty instance (null names, ExistOrderly false) rather
        /// than null.
        /// </summary>
        private DataExist dataExistModel=new DataExist();

        public DataExist DataExistModel
        {
            get { return dataExistModel; }
            set { dataExistModel = value; }
        }
        private object defaultValue;
        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        private bool visible;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>
        /// Every constructor sets this to false; only the setter can turn it on.
        /// </summary>
        private bool allowBackValue;
        public bool AllowBackValue
        {
            get { return allowBackValue; }
            set { allowBackValue = value; }
        }
        /// <summary>
        /// Each Template gets its own BackData, so BackList dictionaries are not shared between
        /// columns unless the setter assigns one instance to several.
        /// </summary>
        private BackData backDataModel = new BackData();
        public BackData BackDataModel
        {
            get { return backDataModel; }
            set { backDataModel = value; }
        }
    }
    /// <summary>
    /// Unlike the other entities here, this class is not marked [Serializable]. It carries the
    /// database handle, the target table and import names, and the ordered column list.
    /// </summary>
    public class ImportStandard
    {
        public ImportStandard() { }
        /// <summary>
        /// Casting null succeeds and yields null. An object that does not implement IDataBase
        /// throws InvalidCastException, which is caught, so database ends up null instead of
        /// construction failing.
        /// </summary>
        public ImportStandard(object obj)
        {
            try
            {
                this.database = (IDataBase)obj;
            }
            catch (Exception)
            {
                this.database = null;
            }
        }
        public IDataBase database;
        public string ImportTableName { get; set; }
        public string ImportName { get; set; }
        /// <summary>
        /// Starts empty and is a public field, so callers add Templates directly; entries keep the
        /// order in which they are added.
        /// </summary>
        public List<Template> chEnList = new List<Template>();
    }
    /// <summary>
    /// 外键关系实体类
    /// </summary>
    [Serializable]
    public class DataExist
    {
        /// <summary>
        /// Leaves both names null and ExistOrderly false. Template's field initializer uses this
        /// constructor for its default DataExist.
        /// </summary>
        public DataExist() { }
        public DataExist(string fieldName, string tableName, bool existOrderly)
        {
            this.fieldName = fieldName;
            this.tableName = tableName;
            this.existOrderly = existOrderly;
        }
        private string fieldName;
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        private string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        private bool existOrderly;
        public bool ExistOrderly
        {
            get { return existOrderly; }
            set { existOrderly = value; }
        }
        /// <summary>
        /// Has the same FieldName, TableName, ExistOrderly and Database members as BackData,
        /// without BackFieldName or BackList.
        /// </summary>
        private IDataBase database;
        public IDataBase Database
        {
            get { return database; }
            set { database = value; }
        }
    }
}
