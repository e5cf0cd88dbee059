/// <summary>
/// Lists two request formats, XML as 0 and JSON as 1.
/// </summary>
public enum RequestFormat
{
	XML = 0,
	JSON = 1,
}
