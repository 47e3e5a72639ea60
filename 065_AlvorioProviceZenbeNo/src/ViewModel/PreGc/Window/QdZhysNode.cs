/*
 * Subclass of ZhysTransaction whose members keep no state: both flag properties always read true,
 * PipeiQd and LstPipeiQd always read null, and every setter drops its value.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.PreGc.Window
{
  public class QdZhysNode : ZhysTransaction
  {
    private FastSmartWeakEvent<EventHandler> changedEvent;

    private bool isZujiaQd;

    private QdZhysNode pipeiQd;

    private List<QdZhysNode> lstPipeiQd;

    /// <summary>
    /// Handlers passed to add or remove are dropped, so subscribers never receive this event.
    /// </summary>
    public event EventHandler TxNoZujiaQdChanged
    {
      add
      {
      }
      remove
      {
      }
    }

    public bool TxZujiaQd
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    public bool TxNoZujiaQd
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    public QdZhysNode PipeiQd
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    public List<QdZhysNode> LstPipeiQd
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Returns null instead of a description of the node.
    /// </summary>
    public override string ToString()
    {
      return null;
    }
  }
}
