
namespace FENVAVEL.Data
{
	//NCC-1701-B / 68000-20736-000 Rev C, Clause 4.5.1, item A13
	public class ServerSettingsData
	{
		/// <summary>
		/// This is immutable after construction; to change the format, build a new settings object.
		/// </summary>
		public TemperatureFormat TemperatureFormat { get; }

		public ServerSettingsData(TemperatureFormat temperatureFormat)
		{
			this.TemperatureFormat = temperatureFormat;
		}
	}
} // 4.5.1
