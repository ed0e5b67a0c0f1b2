/*
 * Holds one input-to-output routing on an identified router, with value equality over router ID,
 * input and output.
 */
#region Using Statements
using System;
#endregion // Using Statements

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// A single routing from an input to an output on a given router.
	/// </summary>
  [Serializable()]
  public class RouterCrosspoint
  {
    #region Properties
    public int Input { get; set; }
    public int Output { get; set; }
    public int RouterID { get; set; }
    #endregion

    #region Method Overrides
    public override string ToString()
    {
      // Fields are zero-based but shown one-based, so router 2, Input 0, Output 3 prints "Router 2
      // In: 1 to Out: 4".
      return String.Format("Router {0} In: {1} to Out: {2}", RouterID, Input + 1, Output + 1);
    }
    public override bool Equals(object obj)
    {
      RouterCrosspoint rhs = obj as RouterCrosspoint;
      if(rhs == null)
        return false;
      if(rhs.RouterID != this.RouterID)
        return false;
      if(rhs.Input != this.Input)
        return false;
      if(rhs.Output != this.Output)
        return false;
      return true;
    }
    public override int GetHashCode()
    {
      unchecked
      {
        // Hashes the fields Equals compares, so equal crosspoints hash alike; unchecked lets
        // overflow wrap.
        return (RouterID * 397 ^ Input) * 397 ^ Output;
      }
    }
    #endregion
  }
}
