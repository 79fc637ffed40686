// Stand-in for Infragistics WinForms (Infragistics.Win): the shared setting values.
namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }
}
