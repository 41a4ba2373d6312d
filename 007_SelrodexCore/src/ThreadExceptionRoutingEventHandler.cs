using System;
using System.Collections.Generic;
using System.Diagnostics;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines a component that handles the routing of an exception thrown inside the focus thread(s).
    /// </summary>
    /// <param name="_exception">Exception to be processed.</param>
    /// <param name="_fullStackFrame">Stack frames for the thrown exception.</param>
    public delegate void ThreadExceptionRoutingEventHandler(Exception _exception, List<StackFrame> _fullStackFrame);
}
