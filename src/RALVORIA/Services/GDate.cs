namespace RALVORIA.Services
{
	/// <summary>
	/// A Persian (solar) date, ordered by year, then month, then day.
	/// </summary>
	public class GDate
	{
		private int year;
		private int month;
		private int day;

		public GDate(int year, int month, int day)
		{
			this.year = year;
			this.month = month;
			this.day = day;
		}

		private int Key
		{
			get { return (year * 100 + month) * 100 + day; }
		}

		public static bool operator <(GDate d1, GDate d2)
		{
			return d1.Key < d2.Key;
		}

		public static bool operator >(GDate d1, GDate d2)
		{
			return d1.Key > d2.Key;
		}
	}
}
