using System;
using Hisaab.Business;
using Hisaab.Common;
using Hisaab.Data;
using Xunit;
using Data = Hisaab.Data.Entities;
using Business = Hisaab.Business.Entities;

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
            Assert.Equal(-1, users.ValidateUser("Alice", "S3CRET"));
            Assert.Equal(-1, users.ValidateUser(" ", "s3cret"));
        }

        [Fact]
        public void BothProfilesMapEntitiesEachWay()
        {
            Store.Create();
            var stored = new Data.Account { Id = 4, Name = "Current", AccountType = 2, OwnerId = 9, AccountNumber = "1234" };

            var account = ObjectMapper.Map<Data.Account, Business.Account>(stored);
            var model = account.Map<Business.Account, Hisaab.Client.Model.Account>();
            var back = ObjectMapper.Map<Business.Account, Data.Account>(ObjectMapper.Map<Hisaab.Client.Model.Account, Business.Account>(model));

            Assert.Equal(new object[] { 4, "Current", 2, 9, "1234" }, new object[] { account.AccountId, account.Name, account.AccountType, account.UserId, account.AccountNumber });
            Assert.Equal(new object[] { 4, "Current", 2, "1234" }, new object[] { model.AccountId, model.Name, model.AccountType, model.AccountNumber });
            Assert.Equal(new object[] { 4, "Current", 2, "1234" }, new object[] { back.Id, back.Name, back.AccountType, back.AccountNumber });
            Assert.Null(ObjectMapper.Map<Data.Account, Business.Account>(null));
        }

        [Fact]
        public void ConstructorsRejectOnlyAMissingRepository()
        {
            var error = Assert.Throws<ArgumentNullException>(() => new UserManager(null));
            Assert.Contains("userRepository", error.Message);
            Assert.Contains("database", Assert.Throws<ArgumentNullException>(() => new TagRepository(null)).Message);

            new UserManager(new UserRepository(Store.Create()));
        }
    }
}
