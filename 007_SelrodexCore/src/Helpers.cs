/*
 * Two plain payload classes for manipulation events. One carries X/Y, DeltaX/DeltaY,
 * CumulativeX/CumulativeY and an IsCompleted flag; the other carries the same values without the
 * deltas. The fields are public and hold exactly what the constructor receives, with no checks or
 * computation.
 */
namespace Selrodex.Core
{
	public class ManipulationDragEventArgs
	{
		public double X;
		public double Y;
		public double DeltaX;
		public double DeltaY;
		public double CumulativeX;
		public double CumulativeY;
		public bool IsCompleted;

		public ManipulationDragEventArgs(double _x, double _y, double _deltaX, double _deltaY, double _cumulativeX, double _cumulativeY, bool _isCompleted)
		{
			X = _x;
			Y = _y;
			DeltaX = _deltaX;
			DeltaY = _deltaY;
			CumulativeX = _cumulativeX;
			CumulativeY = _cumulativeY;
			IsCompleted = _isCompleted;
		}
	}

	public class ManipulationPositionEventArgs
	{
		public double X;
		public double Y;
		public double CumulativeX;
		public double CumulativeY;
		public bool IsCompleted;

		public ManipulationPositionEventArgs(double _x, double _y, double _cumulativeX, double _cumulativeY, bool _isCompleted)
		{
			X = _x;
			Y = _y;
			CumulativeX = _cumulativeX;
			CumulativeY = _cumulativeY;
			IsCompleted = _isCompleted;
		}
	}
}
