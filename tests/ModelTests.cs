using System.Linq;
using AlertUpdate.Models;
using Xunit;

namespace AlertUpdate.Tests
{
    public class ModelTests : Fixture
    {
        [Fact]
        public void WorkflowsListRulesAndMonitorsOfTheSeed()
        {
            var flows = Workflow.GetWorkflowsSQL();
            Assert.Equal(9, flows.Count);
            Assert.Contains(flows, f => f.Name == "Processor Time Collection" && f.WorkFlowType == "Rule");
            Assert.Contains(flows, f => f.Name == "Contoso.Custom.Backup.Alert");
        }
    }
}
