/// <summary>
/// Maps seven timer command names to the integers 0 through 6.
/// </summary>
public enum DirectXTimer
{
	Reset = 0,
	Start = 1,
	Stop = 2,
	Advance = 3,
	GetAbsoluteTime = 4,
	GetApplicationTime = 5,
	GetElapsedTime = 6,		
}
