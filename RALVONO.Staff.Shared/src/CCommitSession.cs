/*
 * Gathers the pending changes of several DataTables for one commit round trip and later writes the
 * returned keys back into those tables. AddCommitItem compresses each table's changed rows into a
 * CDIURequest in Items and keeps the table itself in Tables at the same position. ApplyResults
 * must run afterwards with the matching CDIUResult, because it locates tables by that position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using RALVONO.Staff.AppServer.Shared;

namespace RALVONO.Staff.Shared
{
  public class CCommitSession : ISession
  {
    private ArrayList _items = new ArrayList();
    private List<DataTable> _lstTable = new List<DataTable>();

    public CCommitSession()
    {
      //  empty constructor
    }

    public ArrayList Items
    {
      get { return _items; }
    }

    public List<DataTable> Tables
    {
      get { return _lstTable; }
    }

    /// <summary>
    /// Adds an item to the commit session.
    /// </summary>
    /// <param name="dt">The DataTable containing changes</param>
    /// <param name="nCommitOrder">The order in which this item is committed.</param>
    public void AddCommitItem(DataTable dt, byte nCommitOrder)
    {
      DataTable dtc = dt.GetChanges();
      // Tables without changes are skipped entirely, so they take no position in Tables or Items.
      if (dtc == null || dtc.Rows.Count == 0) return;
      CDIURequest cmd = new CDIURequest();
      // Compress the changes DataTable into bytes to transport over the web.
      cmd.dtc = CDatasetUtils.CompressDataTable(dtc);
      cmd.nCommitOrder = nCommitOrder;
      // Tables.Count before the add is the index this table is about to get; for example, the
      // third table with changes gets nReqID 2.
      cmd.nReqID = (short)Tables.Count;    
      _items.Add(cmd);
      _lstTable.Add(dt);
    }

    /// <summary>
    /// Applies the results.
    /// </summary>
    /// <param name="res">The Result Object.</param>
    public void ApplyResults(CDIUResult res)
    {
      if (res.changes == null) return;
      DataTable dt;
      DataRow row;
    
      foreach (CDIUChange cmd in res.changes)
      {
        dt = _lstTable[cmd.nTable];
        // Find looks the row up by its primary key value nOld, so the table needs a primary key;
        // rows not found or already deleted are left alone.
        row = dt.Rows.Find(cmd.nOld);
        if (row != null && row.RowState != DataRowState.Deleted)
        {
          // Update the new KeyId
          row.Table.Columns[0].AutoIncrement = false;
          // Column 0 is made writable only while the new key from the result is stored, then set
          // back to auto-increment and read-only whatever it was before.
          row.Table.Columns[0].ReadOnly = false;
          row[0] = cmd.nNew;
          row.Table.Columns[0].AutoIncrement = true;
          row.Table.Columns[0].ReadOnly = true;
        }
      }
      // Every registered table accepts its changes, including rows no key change touched, so all
      // pending row states are cleared once results are applied.
      foreach(DataTable dtAccess in _lstTable)
      {
        dtAccess.AcceptChanges();
      }
    }
  }
}
