/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace ActiveDirecoryObjectPicker
{
    public delegate void EmptyEventArgs();
}
