/*
 * Checks log-in against two seeded users: ValidateUser matches the name regardless of case and
 * returns that user's id, and it returns −1 when the password belongs to someone else or the name
 * is blank.
 */
using Hisaab.Business;
using Hisaab.Data;
using Xunit;
using Data = Hisaab.Data.Entities;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void LogInReturnsTheUsersIdForTheRightNameAndPasswordOnly()
        {
            var db = Store.Create();
            db.Users.AddObject(new Data.User { Name = "Someone", Password = "first" });
            db.Users.AddObject(new Data.User { Name = "Alice", Password = "s3cret" });
            db.SaveChanges();
            var users = new UserManager(new UserRepository(db));

            Assert.Equal(2, users.ValidateUser("aLICE", "s3cret"));
            Assert.Equal(-1, users.ValidateUser("Alice", "first"));
            Assert.Equal(-1, users.ValidateUser(" ", "s3cret"));
        }
    }
}
