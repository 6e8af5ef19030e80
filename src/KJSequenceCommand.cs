using UnityEngine;

public class KJSequenceCommand : KJCommand
{
	public int id;
	public float delay = 0;//delay before command is performed
	public bool lockSequence;
	public int priority = 1;	//0 is most important, 1 is default

	private PELVODEX.SeqComDelegate onExecute;
	private PELVODEX.VoidDelegate onVoidExecute;
	private PELVODEX.VoidDelegate onUnlock;

	public KJSequenceCommand(PELVODEX.SeqComDelegate onExecute)
	{
		this.onExecute = onExecute;
	}

	public KJSequenceCommand(PELVODEX.VoidDelegate onVoidExecute = null)
	{
		this.onVoidExecute = onVoidExecute;
	}

	public void SetUnlockSequence(PELVODEX.VoidDelegate onUnlock)
	{
		this.onUnlock = onUnlock;
	}

	public override void Execute()
	{
		if(onExecute != null)
		{
			onExecute (this);
		}

		if (onVoidExecute != null) {
			onVoidExecute ();
		}
	}

	public void Unlock()
	{
		if (onUnlock != null) {		//execute unlock, and make it null so it doesn't execute twice
			onUnlock ();
			onUnlock = null;
		}
	}
}
