using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;
using Stubs.MessengerBot;
using Xunit;

namespace MessengerBotIntegration.Tests
{
    public class BotUsersTests
    {
        [Fact]
        public void BotUsersAreRegisteredListedUpdatedAndDeletedThroughTheBotServiceRestApi()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url))
            {
                var client = server.Get<MessengerBotClient>();
                Assert.Equal(ResultStatus.Ok, client.RegisterSystemAsync(ServerOf051.Account, ServerOf051.SystemToken).Result.Result);
                var users = server.Get<BotUserService>();
                var anna = new BotUser { Token = Guid.NewGuid(), Name = "Anna", Email = "anna@example.com", GroupToken = ServerOf051.Admins.Id };
                var lost = new BotUser { Token = Guid.NewGuid(), Name = "Lost", Email = "lost@example.com", GroupToken = Guid.NewGuid() };

                Assert.Equal(ResultStatus.Ok, users.RegisterUserAsync(anna).Result.Result);
                Assert.Equal(ResultStatus.Ok, users.RegisterUserAsync(lost).Result.Result);
                Assert.Equal(ResultStatus.DataConflict, users.RegisterUserAsync(anna).Result.Result);
                Assert.Equal(2, bot.Systems[ServerOf051.SystemToken].Count);

                users.ResetUserCache();
                BotServiceResponse<ICollection<BotUser>> listed = users.GetBotUsersAsync().Result;
                Assert.Equal(new[] { "Anna" }, listed.Data.Select(user => user.Name));
                Assert.Equal("lost@example.com", users.GetBotUserAsync("lost@example.com").Result.Data.Email);

                anna.Name = "Anna B.";
                Assert.Equal(ResultStatus.Ok, users.UpdateUserAsync(anna).Result.Result);
                Assert.Equal("Anna B.", (string)bot.Systems[ServerOf051.SystemToken][0]["Name"]);

                Assert.Equal(ResultStatus.Ok, users.DeleteUserAsync(users.GetBotUserAsync("anna@example.com").Result.Data).Result.Result);
                Assert.Empty(users.GetCachedBotUsers());
                Assert.Equal(ResultStatus.ResourceNotFound, client.RemoveUserAsync(ServerOf051.Account, ServerOf051.SystemToken, anna.Token).Result.Result);

                users.ResetUserCache();
                Assert.Equal(ResultStatus.Ok, users.DeleteUserAsync(lost).Result.Result);
            }
        }

        [Fact]
        public void AnAccountIsCreatedAndItsPasswordChangedWithTheMailedConfirmationCode()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url))
            {
                var client = server.Get<MessengerBotClient>();
                var account = new AccountCredential { UserName = "new@example.com", PasswordHash = "first" };
                Assert.Equal(ResultStatus.Ok, client.CreateAccountAsync(account).Result.Result);
                Assert.Equal(ResultStatus.DataConflict, client.CreateAccountAsync(account).Result.Result);

                Assert.Equal(ResultStatus.Ok, client.CreateConfirmationCodeAsync("new@example.com", ConfirmationCodeType.PasswordRecovery).Result.Result);
                int code = bot.Mails["new@example.com"];
                Assert.Equal(ResultStatus.BadRequest, client.ValidateConfirmationCodeAsync("new@example.com", code + 1).Result.Result);
                Assert.Equal(ResultStatus.Ok, client.ValidateConfirmationCodeAsync("new@example.com", code).Result.Result);
                account.PasswordHash = "second";
                Assert.Equal(ResultStatus.ConditionFailed, client.ChangePasswordAsync(account, code + 1).Result.Result);
                Assert.Equal(ResultStatus.Ok, client.ChangePasswordAsync(account, code).Result.Result);

                BotServiceResponse<Gardalor.MessengerBotIntegration.DataTransferObject.BotServiceLicenceParameters> licence = client.GetAccountAsync(account, "new@example.com").Result;
                Assert.Equal("new@example.com", licence.Data.Login);
                Assert.Null(client.GetAccountAsync(new AccountCredential { UserName = "new@example.com", PasswordHash = "first" }, "new@example.com").Result.Data);
            }
        }

        [Fact]
        public void CallsToABotServiceThatRefusesOrIsAbsentEndWithTheirStatus()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url))
            {
                var client = server.Get<MessengerBotClient>();
                var stranger = new AccountCredential { UserName = "owner@example.com", PasswordHash = "wrong" };
                BotServiceResponse<IEnumerable<BotUser>> refused = client.GetRegisteredUsersAsync(stranger, ServerOf051.SystemToken).Result;
                Assert.Equal(ResultStatus.AuthorizationFailed, refused.Result);
                Assert.Empty(refused.Data);
                Assert.Equal(ResultStatus.ResourceNotFound, server.Get<BotUserService>().RegisterUserAsync(new BotUser()).Result.Result);

                bot.Dispose();
                Assert.Equal(ResultStatus.ConnectionRefused, client.DeleteSystemAsync(ServerOf051.Account, ServerOf051.SystemToken).Result.Result);
            }
        }
    }
}
