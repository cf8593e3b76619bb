/// <summary>
/// One HQ instruction, listed in GHQCommunication and sent by its id.
/// </summary>
[System.Serializable]
public class Instruction {
	public int instructionID;
}
