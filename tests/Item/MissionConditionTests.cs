/*
 * Checks MissionCondition and MissionStepCondition, which evaluate condition text against
 * variables and functions registered on the class. Each test clears the registrations first
 * because they are static and shared between tests. A condition that names something unregistered,
 * is empty or does not parse counts as absent and evaluates false.
 */
using Xunit;

namespace Tests.Item
{
    [Collection("Engine")]
    public class MissionConditionTests
    {
        [Fact]
        public void StartAndEndConditionsFollowTheRegisteredValues()
        {
            // Trace: level 5 fails "level >= 10". At 21 the start condition passes, and so does
            // the end condition, because IsDone returns true only for 7. The variable is read
            // through its delegate at each evaluation, so changing the local changes the outcome.
            int level = 5;
            MissionCondition.ClearAllRegisteredData();
            MissionCondition.RegisterVariable("level", () => level);
            MissionCondition.RegisterFunction("IsDone", new System.Func<int, bool>(id => id == 7));
            var condition = new MissionCondition();
            condition.AddStartCondition("level >= 10");
            condition.SetEndCondition("IsDone(7) && level > 20");

            Assert.True(condition.HasStartCondition);
            Assert.False(condition.EvaluateStartCondition(0));
            level = 21;
            Assert.True(condition.EvaluateStartCondition(0));
            Assert.True(condition.EvaluateEndCondition());
        }

        [Fact]
        public void ABadOrMissingConditionIsNeverMet()
        {
            MissionCondition.ClearAllRegisteredData();
            var condition = new MissionCondition();
            // The unregistered name leaves HasStartCondition false, the empty end condition
            // evaluates false, and the step expression "1 +" is rejected the same way.
            condition.AddStartCondition("unknownName > 1");
            condition.SetEndCondition("");
            Assert.False(condition.HasStartCondition);
            Assert.False(condition.EvaluateStartCondition(0));
            Assert.False(condition.EvaluateEndCondition());

            MissionStepCondition.ClearAllRegisteredData();
            var step = new MissionStepCondition();
            step.SetCondition("1 +");
            Assert.False(step.HasCondition);
            Assert.False(step.EvaluateCondition());
        }

        [Fact]
        public void AStepConditionReadsItsVariablesAtEachEvaluation()
        {
            bool talked = false;
            MissionStepCondition.ClearAllRegisteredData();
            MissionStepCondition.RegisterVariable("talked", () => talked);
            var step = new MissionStepCondition();
            step.SetCondition("!talked");
            Assert.True(step.EvaluateCondition());
            talked = true;
            Assert.False(step.EvaluateCondition());
        }
    }
}
