using System;
using System.IO;
using System.Linq;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Collections;
using Xunit;

namespace Camelot.Tests
{
	public class CommonTests
	{
		[Fact]
		public void SerializersRoundTripAndRejectOtherRoot()
		{
			string file = Path.GetTempFileName();
			StringCollection written = new StringCollection { "Kraków", "Łódź" };

			Assert.True(Serializers.SerializeObject(written, file, true));
			Assert.True(Serializers.DeserializeObject(out StringCollection read, file, true));
			Assert.Equal(written, read);
			Assert.False(Serializers.DeserializeObject(out GuidCollection other, file, true));
			Assert.Null(other);
			File.Delete(file);
		}

		[Fact]
		public void UnattendedExceptionIsLoggedNotShown()
		{
			string log = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length);
			Exception ex;
			try { throw new InvalidOperationException("test-" + Guid.NewGuid()); }
			catch (Exception thrown) { ex = thrown; }

			Assert.False(ExceptionHandler.Handle(ex, true));

			Assert.Contains(Directory.GetFiles(log, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains(ex.Message));
		}

		[Fact]
		public void DateStringsFollowFormatAndInterpretation()
		{
			DateTime d = new DateTime(2024, 3, 5, 7, 8, 9);

			Assert.Equal("2024-03-05", DateTimeManipulator.GetDateString(d, DateTimeFormat.Date));
			Assert.Equal("2024-03-05 07:08:09", DateTimeManipulator.GetDateString(d, DateTimeFormat.DateAndTime));
			Assert.Equal("2024-03", DateTimeManipulator.GetDateString(d, DateTimeFormat.Month));
			Assert.Equal("20240301", DateTimeManipulator.GetDateString(d, DateTimeFormat.Month, DateTimeInterpretation.SqlServer));
			Assert.Equal("20240305", DateTimeManipulator.GetDateString(d, DateTimeFormat.yyyyMMdd, DateTimeInterpretation.WithoutQuotes));
			Assert.Equal("20240305", DateTimeManipulator.ToJanusDateString(d));
			Assert.Equal(string.Empty, DateTimeManipulator.ToJanusDateString(DateTimeManipulator.Empty));
		}
	}
}
