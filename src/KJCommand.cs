/*
 * Base command with a name and no-op Execute and Undo for subclasses to override.
 */
using UnityEngine;

public class KJCommand
{
    public string name = "Untitled Command";
    public virtual void Execute()
    {

    }

    public virtual void Undo()
    {

    }
}
