/// <summary>
/// Delegate types shared by the KJ framework.
/// </summary>
namespace PELVODEX
{
    /// <summary>
    /// A callback without arguments.
    /// </summary>
    public delegate void VoidDelegate();

    /// <summary>
    /// A callback given an int.
    /// </summary>
    public delegate void IntDelegate(int value);

    /// <summary>
    /// A callback given a float.
    /// </summary>
    public delegate void FloatDelegate(float value);

    /// <summary>
    /// A callback given the sequence command being executed.
    /// </summary>
    public delegate void SeqComDelegate(KJSequenceCommand sequenceCommand);
}
