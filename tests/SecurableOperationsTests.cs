/*
 * Checks that the training operations list holds exactly four operations, in the order Insert,
 * View, Edit and Delete, each in the Training domain with its own description.
 */
using System;
using System.Collections.Generic;

using BrariVan.Core.Security;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class SecurableOperationsTests
    {
        [Fact]
        public void InstanceListsTheFourOperationsOfTheDomainWithTheirTexts()
        {
            List<String> listed = new List<String>();
            foreach (SecurableOperation operation in TrainingSecurableOperations.Instance.Operations)
            {
                // Joining domain, name and description with slashes lets one ordered comparison
                // check all three fields of every operation.
                listed.Add(operation.Domain + "/" + operation.Name + "/" + operation.Description);
            }

            // The sequence comparison also checks count and order, so an extra, missing or
            // reordered operation fails.
            Assert.Equal(new String[]
            {
                "Training/Insert/Adds training data.",
                "Training/View/Views training data.",
                "Training/Edit/Modifies training data.",
                "Training/Delete/Deletes training data."
            }, listed);
        }
    }
}
