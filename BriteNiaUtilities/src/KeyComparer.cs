/*
 * Sorts key names so Control, Alt and Shift come before other keys; all other pairs compare equal.
 */
using System.Collections.Generic;

namespace BriteNia.Utilities
{
    class KeyComparer : IComparer<string>
    {
        #region IComparer Members

        public int Compare(string one, string two)
        {
            if (one == "Control" || one == "Alt" || one == "Shift")
                return (two == "Control" || two == "Alt" || two == "Shift") ? 0 : -1;

            if (two == "Control" || two == "Alt" || two == "Shift")
                return 1;

            return 0;
        }
        #endregion
    }
}
