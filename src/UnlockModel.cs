/// <summary>
/// Unlock rule as a type and a string value. The empty constructor sets only the value, to empty.
/// </summary>
[System.Serializable]
public class UnlockModel
{
    public CATEGORY_UNLOCK_TYPE unlock_type;
    public string unlock_value;

    public UnlockModel ()
    {
        unlock_value = string.Empty;
    }


    public UnlockModel (CATEGORY_UNLOCK_TYPE type, string value)
    {
        unlock_type = type;
        unlock_value = value;
    }
}
