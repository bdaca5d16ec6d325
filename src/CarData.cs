using Base;

/// <summary>
/// The car that is shown and driven.
/// </summary>
public class CarData : Data
{
	public static int ID = 3;

	public CarArchive Archive;

	public CarData() : base(ID)
	{
	}

	public void RefreshCar(CarArchive archive)
	{
		Archive = archive;
		Notify();
	}
}
