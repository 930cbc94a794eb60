/*
 * Checks the named-mutex helper with a new GUID name in each test, so no earlier run or running
 * copy holds the same name. A mutex made by CreateMutex is found by IsMutexAlreadyCreatedTHROWS
 * under the same name and scope, and an unused name is not. A mutex made in the current-user scope
 * is not found when the check uses either of the other two scopes.
 */
using System;
using System.Threading;
using JF4;
using Xunit;

namespace GarneNix.Tests.Start
{
    // JF4.SFL: the named mutex a copy of the program holds, and the check a later copy makes.
    public class SingleFileLockTests
    {
        [Fact]
        public void HeldMutex_IsSeenByTheCheck_AnotherNameIsNot()
        {
            string name = "SFL-" + Guid.NewGuid().ToString("N");

            using (Mutex held = SFL.CreateMutex(name, SFL.mEi5.Global, out bool createdNew))
            {
                Assert.NotNull(held);
                Assert.True(createdNew);
                Assert.True(SFL.IsMutexAlreadyCreatedTHROWS(name, SFL.mEi5.Global));
            }
            // The name is made anew here, so the false result depends only on no mutex of that
            // name existing.
            Assert.False(SFL.IsMutexAlreadyCreatedTHROWS("SFL-" + Guid.NewGuid().ToString("N"), SFL.mEi5.Global));
        }

        [Fact]
        public void ScopedMutex_IsOnlySeenWithTheSameScope()
        {
            string name = "SFL-" + Guid.NewGuid().ToString("N");

            using (Mutex held = SFL.CreateMutex(name, SFL.mEi5.EnforceForScope_CURRENT_USER, out bool createdNew))
            {
                Assert.True(createdNew);
                Assert.True(SFL.IsMutexAlreadyCreatedTHROWS(name, SFL.mEi5.EnforceForScope_CURRENT_USER));
                // Under the Global or all-users scope the same name refers to a different mutex,
                // and the test expects the check to find none.
                Assert.False(SFL.IsMutexAlreadyCreatedTHROWS(name, SFL.mEi5.Global));
                Assert.False(SFL.IsMutexAlreadyCreatedTHROWS(name, SFL.mEi5.EnforceForScope_A_LL_USERS_IN_ANY_SESSION));
            }
        }
    }
}
