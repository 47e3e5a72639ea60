/*
 * Declares a paging callback that receives only EventArgs, with no sender argument.
 */
using System;

namespace TalreNex.Controls
{
  public delegate void EventPagingHandler(EventArgs e);
}
