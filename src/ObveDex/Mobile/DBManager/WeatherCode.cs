namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DBディフォルトで存在する天気
	/// </summary>
	public enum WeatherCode
	{
		/// <summary>
		/// Undefined is 0, so an unset WeatherCode reads as Undefined.
		/// </summary>
		Undefined,
		Fine,	// "晴"
		Cloudy,	// "曇"
		Rain,	// "雨"
		Snow,	// "雪"
		Foggy	// "霧"
	}
}
