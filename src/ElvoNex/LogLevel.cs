/*
 * Three log levels, Error, Info and Debug, with the values 0, 1 and 2.
 */
namespace ElvoNex
{
	public enum LogLevel
	{
		Error,
		Info,
		Debug
	}
}
