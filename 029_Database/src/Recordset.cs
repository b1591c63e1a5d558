/*
 * A disconnected cursor over an in-memory DataTable. This class never sets m_Opening to true, so a
 * derived Open override must load m_Dt and m_DataRows and set it. On top of that table the base
 * keeps a filtered and sorted view in m_DataRows and a current index into that view. Every
 * operation checks m_Opening first and returns a status code instead of throwing: 0 for success, 1
 * when not open, 2 for no rows or a failed refresh, and 3 for a boundary or bad argument. Edits
 * mark loaded rows Deleted but remove newly added rows outright, and Refresh then rebuilds the
 * view and clamps the index.
 */
using System;
using System.Data;

namespace Database
{
  public class Recordset
  {
    protected Recordset()
    {
      m_SqlString = "";
      m_CnString = "";
      m_Dt = null;
      m_DataRows = null;
      m_Filter = "";
      m_Sort = "";
      m_Opening = false;
      m_CurRowIndex = -1;
    }

    /// <summary>
    /// Every constructor leaves the recordset closed; it only prepares the SELECT text for a later
    /// Open.
    /// </summary>
    protected Recordset(string TableName,string CnString)
    {
      InitRecordset(TableName,CnString,"","");
    }

    protected Recordset(string TableName,string CnString,string Condition)
    {
      InitRecordset(TableName,CnString,Condition,"");
    }

    protected Recordset(string TableName,string CnString,string Condition,string Order)
    {
      InitRecordset(TableName,CnString,Condition,Order);
    }

    /// <summary>
    /// Raised only when the CurRowIndex setter actually changes the index. Refresh and direct field
    /// writes move the index without raising it.
    /// </summary>
    public event EventHandler CurRowChanged;

    /// <summary>
    /// The new row goes into the table first. Clearing Filter then runs Refresh, so the row appears
    /// in the view even if it would not match the old filter. MoveLast makes the last row of the
    /// view current, which is the new row unless Sort places it elsewhere.
    /// </summary>
    public DataRow AddNewRow()
    {
      m_LastException = null;
      if(!m_Opening)
        return null;

      DataRow row = m_Dt.NewRow();
      m_Dt.Rows.Add(row);
      Filter = "";
      MoveLast();

      return row;
    }
    /// <summary>
    /// Loops backwards because Added rows are removed from the collection, and removing them in a
    /// forward loop would shift later indexes. Loaded rows are only marked Deleted, so they stay in
    /// the table as pending deletions.
    /// </summary>
    public int Clear()
    {
      if(!m_Opening)
        return 1;

      DataRow row = null;
      for(int i = m_Dt.Rows.Count - 1; i >= 0; i--)
      {
        row = m_Dt.Rows[i];
        // Rows already marked Deleted are left as they are.
        if(row.RowState == DataRowState.Deleted)
          continue;
        if(row.RowState != DataRowState.Added)
        {
          row.Delete();
        }
        else
          m_Dt.Rows.Remove(row);
      }

      return Refresh();
    }
    /// <summary>
    /// Disposes and drops the table, so the DataTable property returns null afterwards. m_DataRows
    /// is not cleared, but resetting the index to -1 makes CurRow return null.
    /// </summary>
    public virtual int Close()
    {
      if(!m_Opening)
        return 1;

      m_Dt.Dispose();
      m_Dt = null;

      m_Opening = false;
      m_CurRowIndex = -1;

      return 0;
    }
    /// <summary>
    /// When there is no current row the index is -1, so this returns 3.
    /// </summary>
    public int Delete()
    {
      return Delete(m_CurRowIndex);
    }
    /// <summary>
    /// 按索引删除
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    public int Delete(int Index)
    {
      if(!m_Opening)
        return 1;
      if(Index < 0 || Index >= m_DataRows.Length)
        return 3;

      DataRow row = m_DataRows[Index];
      if(row.RowState != DataRowState.Added)
      {
        row.Delete();
      }
      else
        m_Dt.Rows.Remove(row);

      return Refresh();
    }
    /// <summary>
    /// 按条件删除
    /// </summary>
    /// <param name="Condition"></param>
    /// <returns></returns>
    public int Delete(string Condition)
    {
      if(!m_Opening)
        return 1;

      DataRow[] rows = null;
      try
      {
        rows = m_Dt.Select(Condition);
      }
      catch
      {
        return 3;
      }

      DataRow row = null;
      for(int i=0; i < rows.Length; i++)
      {
        row = rows[i];
        if(row.RowState != DataRowState.Added)
        {
          row.Delete();
        }
        else
          m_Dt.Rows.Remove(row);
      }

      return Refresh();
    }
    //The destructor.
    ~Recordset()
    {
      // Do nothing
    }
    /// <summary>
    /// Builds the SQL by concatenation. For example, table T, condition a=1 and order b give
    /// "Select * From T Where a=1 Order By b".
    /// </summary>
    private void InitRecordset(string TableName, string CnString, string Condition, string Order)
    {
      m_CnString = CnString;
      m_SqlString = "Select * From " + TableName;
      if(Condition.Length > 0)
      {
        m_SqlString += " Where " + Condition;
      }
      if(Order.Length > 0)
      {
        m_SqlString += " Order By " + Order;
      }
      m_Dt = null;
      m_DataRows = null;
      m_Filter = "";
      m_Sort = "";
      m_Opening = false;
      m_CurRowIndex = -1;
    }
    public int MoveFirst()
    {
      if(!m_Opening)
        return 1;

      if(m_DataRows.Length == 0)
        return 2;

      CurRowIndex = 0;

      return 0;
    }
    public int MoveLast()
    {
      if(!m_Opening)
        return 1;

      if(m_DataRows.Length == 0)
        return 2;

      CurRowIndex = m_DataRows.Length - 1;

      return 0;
    }
    /// <summary>
    /// Returns 3 at the last row without moving. The assignment goes through the CurRowIndex
    /// setter, so CurRowChanged fires.
    /// </summary>
    public int MoveNext()
    {
      if(!m_Opening)
        return 1;

      if(m_DataRows.Length == 0)
        return 2;

      if(CurRowIndex == m_DataRows.Length - 1)
        return 3;

      CurRowIndex += 1;

      return 0;
    }
    public int MovePrevious()
    {
      if(!m_Opening)
        return 1;

      if(m_DataRows.Length == 0)
        return 2;

      if(CurRowIndex == 0)
        return 3;

      CurRowIndex -= 1;

      return 0;
    }

    /// <summary>
    /// The base version does nothing and reports success. The overloads below rely on a derived
    /// override to load data from m_SqlString together with m_CnString or m_Trans.
    /// </summary>
    public virtual int Open()
    {
      return 0;
    }
    /// <summary>
    /// Blanks the connection string so the derived Open works through the transaction. If Open
    /// fails, all three settings are restored to their previous values.
    /// </summary>
    public int Open(string SqlString, Trans Trans)
    {
      string CnString = m_CnString;
      string PreSqlString = m_SqlString;
      Trans PreTrans = m_Trans;

      m_CnString = "";
      m_SqlString = SqlString;
      m_Trans = Trans;

      int err = Open();
      if(err != 0)
      {
        m_CnString = CnString;
        m_SqlString = PreSqlString;
        m_Trans = PreTrans;
      }
      return err;
    }

    /// <summary>
    /// Drops any transaction so the connection string is used. On failure the previous SQL,
    /// connection string and transaction are restored.
    /// </summary>
    public int Open(string SqlString, string CnString)
    {
      string PreCnString = m_CnString;
      string PreSqlString = m_SqlString;
      Trans PreTrans = m_Trans;

      m_CnString = CnString;
      m_SqlString = SqlString;
      m_Trans = null;

      int err = Open();
      if(err != 0)
      {
        m_SqlString = PreSqlString;
        m_CnString = PreCnString;
        m_Trans = PreTrans;
      }
      return err;
    }
    /// <summary>
    /// Rebuilds the view from m_Filter and m_Sort and clamps the index. An empty view gives -1, a
    /// previous -1 becomes 0, and an index past the end moves to the last row; for example, index 4
    /// with a new view of 3 rows becomes 2. No event is raised. If Select throws, the old view and
    /// index are restored and 2 is returned.
    /// </summary>
    public int Refresh()
    {
      if(!m_Opening)
        return 1;

      DataRow[] rows = m_DataRows;
      int index = m_CurRowIndex;

      int err = 0;
      try
      {
        m_DataRows = m_Dt.Select(m_Filter, m_Sort);
        if(m_DataRows.Length == 0)
        {
          m_CurRowIndex = -1;
          return err;
        }
        if(m_CurRowIndex < 0)
        {
          m_CurRowIndex = 0;
          return err;
        }
        if(m_CurRowIndex >= m_DataRows.Length)
        {
          m_CurRowIndex = m_DataRows.Length - 1;
        }
      }
      catch(Exception e)
      {
        m_DataRows = rows;
        m_CurRowIndex = index;
        err = 2;
        m_LastException = e;
      }

      return err;
    }
    /// <summary>
    /// Applies the given filter and sort once without storing them, so a later plain Refresh
    /// returns to m_Filter and m_Sort.
    /// </summary>
    public int Refresh(string Filter,string Sort)
    {
      if(!m_Opening)
        return 1;

      DataRow[] rows = m_DataRows;
      int index = m_CurRowIndex;

      int err = 0;
      try
      {
        m_DataRows = m_Dt.Select(Filter, Sort);
        if(m_DataRows.Length == 0)
        {
          m_CurRowIndex = -1;
          return err;
        }
        if(m_CurRowIndex < 0)
        {
          m_CurRowIndex = 0;
          return err;
        }
        if(m_CurRowIndex >= m_DataRows.Length)
        {
          m_CurRowIndex = m_DataRows.Length - 1;
        }
      }
      catch(Exception e)
      {
        m_DataRows = rows;
        m_CurRowIndex = index;
        err = 2;
        m_LastException = e;
      }

      return err;
    }

    public virtual int ReOpen()
    {
      return 0;
    }
    /// <summary>
    /// Queries the whole table regardless of the current view. A bad expression returns null and
    /// leaves the exception in LastException.
    /// </summary>
    public DataRow[] Select(string FilterString)
    {
      m_LastException = null;
      if(!m_Opening)
        return null;

      DataRow[] rows = null;

      try
      {
        rows = m_Dt.Select(FilterString);
      }
      catch(Exception e)
      {
        m_LastException = e;
      }

      return rows;
    }
    public DataRow[] Select(string FilterString, string SortString)
    {
      m_LastException = null;
      if(!m_Opening)
        return null;

      DataRow[] rows = null;

      try
      {
        rows = m_Dt.Select(FilterString,SortString);
      }
      catch(Exception e)
      {
        m_LastException = e;
      }

      return rows;
    }

    public virtual int Update()
    {
      return 0;
    }

    /// <summary>
    /// The table is lent to a temporary DataSet and removed again on success, because a DataTable
    /// can belong to only one DataSet at a time. If m_Dt already belongs to another DataSet, Add
    /// throws and 2 is returned.
    /// </summary>
    public int WriteXml(string Path)
    {
      if(!m_Opening)
        return 1;

      try
      {
        DataSet ds = new DataSet();
        ds.Tables.Add(m_Dt);
        ds.WriteXml(Path);
        ds.Tables.Remove(m_Dt);
      }
      catch(Exception e)
      {
        m_LastException = e;
        return 2;
      }

      return 0;
    }

    /// <summary>
    /// Counts the current rows of the whole table and ignores Filter. The argument-less Select
    /// excludes rows marked Deleted, so this count can differ from Rows.Count.
    /// </summary>
    public int AllCount
    {
      get 
      {
        if(!m_Opening)
          return 0;
        return m_Dt.Select().Length;
      }
    }

    /// <summary>
    /// Does not check m_Opening. It relies on Close and Refresh setting the index to -1 whenever no
    /// row is current.
    /// </summary>
    public DataRow CurRow
    {
      get
      {
        if(m_CurRowIndex == -1)
          return null;

        return m_DataRows[m_CurRowIndex];
      }
    }

    public int CurRowIndex
    {
      get
      {
        return m_CurRowIndex;
      }
      // Invalid targets do not throw. They leave the index unchanged and set LastException, so
      // callers must check it.
      set
      {
        m_LastException = null;

        if(!m_Opening)
          m_LastException = new Exception("数据库未连接");
        else if(value < 0 || value >= m_DataRows.Length)
          m_LastException = new Exception("没有数据行");
        else if(m_CurRowIndex != value)
        {
          m_CurRowIndex = value;
          if(CurRowChanged != null)
            CurRowChanged(this, new EventArgs());
        }
      }
    }
    public DataRow[] DataRows
    {
      get
      {
        if(!m_Opening)
          return null;
        return m_DataRows;
      }
    }
    public DataTable DataTable
    {
      get
      {
        return m_Dt;
      }
    }
    public int FieldCount
    {
      get 
      {
        if(!m_Opening)
          return 0;
        return m_Dt.Columns.Count;
      }
    }
    public string[] Fields
    {
      get
      {
        if(!m_Opening)
          return null;

        string[] fileds = new string[m_Dt.Columns.Count];

        for(int i=0; i < fileds.Length; i++)
        {
          fileds[i] = m_Dt.Columns[i].ColumnName;
        }
        return fileds;
      }
    }

    /// <summary>
    /// While open, setting a filter refreshes the view. If the expression is invalid, Refresh
    /// returns 2, the previous filter is put back and the error stays in LastException. While
    /// closed, the value is only stored.
    /// </summary>
    public string Filter
    {
      get
      {
        return m_Filter;
      }
      set
      {
        string PreFilter = m_Filter;
        m_Filter = value;
        m_LastException = null;
        if(m_Opening)
        {
          if(Refresh() == 2)
          {
            m_Filter = PreFilter;
          }
        }
      }
    }

    public Exception LastException
    {
      get
      {
        return m_LastException;
      }
      set
      {
        m_LastException = value;
      }
    }
    public bool Opening
    {
      get
      {
        return m_Opening;
      }
    }
    public string Sort
    {
      get
      {
        return m_Sort;
      }
      // Unlike the Filter setter, this does not clear LastException first, so an earlier error
      // stays visible after a valid sort.
      set
      {
        string PreSort = m_Sort;
        m_Sort = value;
        if(m_Opening)
        {
          if(Refresh() == 2)
          {
            m_Sort = PreSort;
          }
        }
      }
    }

    protected string m_CnString;
    /// <summary>
    /// Index into m_DataRows, or -1 when there is no current row.
    /// </summary>
    protected int m_CurRowIndex;
    /// <summary>
    /// The view of m_Dt after Filter and Sort; navigation and Delete(int) indexes refer to it.
    /// </summary>
    protected DataRow[] m_DataRows;
    protected DataTable m_Dt;
    protected string m_Filter;
    protected Exception m_LastException;
    /// <summary>
    /// True only after a derived Open has loaded the data. Every public operation checks it first.
    /// </summary>
    protected bool m_Opening;
    protected string m_Sort;
    protected string m_SqlString;
    protected Trans m_Trans;
  }
}
