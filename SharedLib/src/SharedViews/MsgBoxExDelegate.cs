/*
 * Abstract base type that declares no members for derived classes.
 */
using System.Windows;


namespace SharedLib.SharedViews
{
    public abstract class MsgBoxExDelegate
    {
    }
}
