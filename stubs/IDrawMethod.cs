// Stand-in for the host program's contract, which draw-method plug-ins implement.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] Keys, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Action) DrawMethod();
    }
}
