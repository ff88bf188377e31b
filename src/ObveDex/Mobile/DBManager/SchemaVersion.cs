/*
 * Schema versions whose numeric values match their names; Default is 0.
 */
namespace ObveDex.Mobile.DBManager
{
	public enum SchemaVersion
	{
		Default,
		Version200 = 200,
		Version400 = 400,
		Version410 = 410,
		VersionMAFF100 = 1000
	}
}
