using System;

namespace Bralerio.RCP.Monthly
{
	/// <summary>
	/// Moduł miesięcznego rejestru czasu pracy; Run pyta o miesiąc i pokazuje jego czynności.
	/// </summary>
	public class MonthlyRCPNode : Milanix.CommonComponents.CamelotModuleNode
	{
		public MonthlyRCPNode() : base("Rejestr czasu pracy", "Miesięczny rejestr czasu pracy", new Guid("4f0c2d7e-9b61-4a3c-8e15-6d2a7b90c3f4")) { }

		public override void Run()
		{
			MonthActivities.Open(false);
		}
	}
}
