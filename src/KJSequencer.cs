using UnityEngine;
using System.Collections.Generic;

public class KJSequencer
{
	private enum State
	{
		Ready,
		Resolving,
		Locked
	}

	private List<KJSequenceCommand> commandList;
	private KJSequencer.State state = KJSequencer.State.Ready;
	private bool isMidExecution;

	private string name = "Unnamed Sequencer";
	private bool autoStart = true;			//does the sequencer start automatically after instruction is added?

	private bool forceStartFirst = true;

	public KJSequencer(string name, bool autoStart = true, bool forceStartFirst = false)
	{
		this.name = name;
		this.autoStart = autoStart;
		this.forceStartFirst = forceStartFirst;

		commandList = new List<KJSequenceCommand> ();
	}

	public KJSequenceCommand CurrentCommand
	{
		get{ 			
			if(commandList.Count == 0)
			{
				return null;
			}
			
			return commandList [0]; 
		}
	}

	//index of the first command with a lower priority (higher number), skipping the one being executed
	public int AddIndexForPriority(int priority)
	{
		for(int i = 0; i < commandList.Count; i++)
		{
			if(commandList[i].priority > priority)
			{	
				if(i != 0 || !isMidExecution)
				{
					return i;
				}
			}
		}
		return commandList.Count;
	}

	//=================================================================================
	//	ADD - Normal way to add commands, placed after all commands of the same or 
	//	higher priority
	//=================================================================================
	public KJSequenceCommand Add(PELVODEX.VoidDelegate onExecute, float delay = 0.35f, int priority = 1)
	{
		KJSequenceCommand sequenceCommand = new KJSequenceCommand (onExecute);
		sequenceCommand.delay = delay;		
		sequenceCommand.priority = priority;
		return Add (sequenceCommand);
	}

	public KJSequenceCommand Add(PELVODEX.SeqComDelegate seqComDelegate, float delay = 0.35f, bool lockSequence = false, int priority = 1)
	{
		KJSequenceCommand sequenceCommand = new KJSequenceCommand (seqComDelegate);
		sequenceCommand.delay = delay;
		sequenceCommand.lockSequence = lockSequence;		
		sequenceCommand.priority = priority;
		return Add (sequenceCommand);
	}

	public KJSequenceCommand Add(KJSequenceCommand sequenceCommand)
	{
		int index = AddIndexForPriority (sequenceCommand.priority);
		return InjectAt(sequenceCommand, index);
	}

	//=================================================================================
	//	INSERT - Used for when you need to weave something into the sequence, causes sequencer 
	//	to call itself again after delay
	//=================================================================================
	public KJSequenceCommand Insert(PELVODEX.SeqComDelegate seqComDelegate, float delay = 0.35f, bool lockSequence = false)
	{	
		KJSequenceCommand sequenceCommand = new KJSequenceCommand (seqComDelegate);
		sequenceCommand.delay = delay;
		sequenceCommand.lockSequence = lockSequence;				
		return Insert (sequenceCommand);
	}

	public KJSequenceCommand Insert(KJSequenceCommand sequenceCommand)
	{
		return InjectAt(sequenceCommand, isMidExecution ? 1 : 0);
	}

	//=================================================================================
	//	INJECT AT (INDEX) - Behind the scenes method for inserting new commands
	//=================================================================================
	private KJSequenceCommand InjectAt (KJSequenceCommand sequenceCommand, int index)
	{				
		commandList.Insert (index, sequenceCommand);		

		if(autoStart)
		{
			Resolve ();
		}

		return sequenceCommand;
	}

	//=================================================================================
	//	Called externally to wake up the sequencer to try executing commands
	//=================================================================================
	public void Resolve()
	{		
		if (state == State.Ready && CurrentCommand != null) 
		{									
			state = KJSequencer.State.Resolving;
			float delay = CurrentCommand.delay;

			if(delay == 0)
			{
				KJTime.Remove(Execute);
				Execute();
			}
			else
			{
				KJTime.Add(Execute, delay);	
			}
		}		
	}

	//=================================================================================
	//	EXECUTE: Primary method, executes current command on sequencer if there are any,
	//	does nothing (and clears sequencer) if there isn't
	//=================================================================================
	private void Execute()
	{		
		KJSequenceCommand sequenceCommand = CurrentCommand;

		if (sequenceCommand != null) 
		{		
			if(sequenceCommand.lockSequence)
			{	//sequencer execute lock, which means the sequencer must unlock it before it can proceed to next instruction
				state = KJSequencer.State.Locked;
				sequenceCommand.SetUnlockSequence(Unlock);
				KJTime.Remove(Execute);
			}

			isMidExecution = true;
			sequenceCommand.Execute ();
			if(commandList.Count != 0)
			{
				commandList.RemoveAt (0);
			}
			isMidExecution = false;
		}			
		
		if(commandList.Count == 0)
		{
			state = KJSequencer.State.Ready;
			KJTime.Remove(Execute);
		}		
		else if(state != KJSequencer.State.Locked)
		{	//is waiting, not locked
			Unlock ();
		}
	}

	public void Pause()
	{

	}

	public void Resume()
	{

	}

	public void Clear()
	{
		KJTime.Remove(Execute);
		state = KJSequencer.State.Ready;
		commandList.Clear ();
	}

	private void Unlock()
	{
		state = KJSequencer.State.Ready;
		if(!isMidExecution)
		{	//unlocked while its command runs: Execute goes on to the next once that command is removed
			Resolve ();
		}
	}
}
