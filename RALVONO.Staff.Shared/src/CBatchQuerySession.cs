/*
 * Collects an ordered list of batch commands, each a CBatchQueryElement holding either a stored
 * procedure name with its parameter array or plain SQL text, plus a flag telling whether it yields
 * results. Callers add commands through the AddQuery overloads, which return each command's
 * position in Items, and Clear empties the list so positions start again at zero.
 */
using System.Collections;
using RALVONO.Staff.AppServer.Shared;

namespace RALVONO.Staff.Shared
{
  /// <summary>
  /// The Batch Query Session handles this type of communication between client and the Appserver
  /// It makes it easily to execute data only functions, where thare no need to cascade results
  /// within the Appserver.
  /// Item1 SQL 1
  /// Item2 SQL 2 
  /// Item3 SQL or SP with results (the only one, that is returning a resultset!)
  /// Item4 SQL or SP 3
  /// 
  /// The only one, that will return results are Item3 
  /// </summary>
  public class CBatchQuerySession
  {
    /// <summary>
    /// Holds CBatchQueryElement objects in the order they were added; Items hands out this same
    /// list, so outside code can change it too.
    /// </summary>
    private ArrayList _items = new ArrayList();

    public CBatchQuerySession()
    {
      //  empty default constructor
    }

    public ArrayList Items
    {
      get { return _items; }
    }

    public void Clear()
    {
      _items.Clear();
    }

    /// <summary>
    /// Adds a query to the collection.
    /// Some may return values.
    /// Other may not have parameters
    /// </summary>
    /// <param name="bNonQuery">Set to true, if this stored procedure does not return a resultset or a scalar value.</param>
    /// <param name="sStoredProc">Name of the stored procedure</param>
    /// <param name="param">Parameterlist of this stored procedure.</param>
    public int AddQuery(bool bNonQuery, string sStoredProc, object[] param)
    {
      CBatchQueryElement cmd = new CBatchQueryElement();
      cmd.bStoreProc = true;
      cmd.bNonQuery = bNonQuery;
      cmd.param = param;
      cmd.sCommand = sStoredProc;
      _items.Add(cmd);
      // Returns the new element's position in Items: the first query added after construction or
      // Clear gets 0, the next 1.
      return _items.Count - 1;
    }

    /// <summary>
    /// Adds a SQL Query to the batch.
    /// Some may return results.
    /// Others may not have parameters.
    /// </summary>
    /// <param name="bNonQuery">True if the SQL does not produce a resultset or a scalar result.</param>
    /// <param name="sSQL">The SQL statment.</param>
    public int AddQuery(bool bNonQuery, string sSQL)
    {
      CBatchQueryElement cmd = new CBatchQueryElement();
      cmd.bStoreProc = false;
      cmd.bNonQuery = bNonQuery;
      // Plain SQL carries no parameter list, so param is always null for these elements.
      cmd.param = null;
      cmd.sCommand = sSQL;
      _items.Add(cmd);
      return _items.Count - 1;
    }
  }
}
