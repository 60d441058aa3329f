/*
 * Checks bot user emails: each address must pass the email validator and must not match the email
 * of a cached bot user. For a batch, duplicates inside the batch are rejected first. The addresses
 * are then checked in order, and the first failure is returned.
 */
using System;
using System.Linq;
using Gardalor.GUI.Mail;

namespace Configurator.SettingsValidator
{
	internal class BotUsersEmailsValidator : IBotUsersEmailsValidator
	{
		private readonly IBotUsersStorage _botUsersStorage;
		private readonly IEmailValidator _emailValidator;

		public BotUsersEmailsValidator(IBotUsersStorage botUsersStorage, IEmailValidator emailValidator)
		{
			_botUsersStorage = botUsersStorage;
			_emailValidator = emailValidator;
		}

		public BotUsersEmailsValidatorResult ValidateEmail(string email)
		{
			return GetValidationResult(email);
		}

		public BotUsersEmailsValidatorResult ValidateEmails(string[] emails)
		{
			// Distinct uses default string equality, which is case-sensitive: ["a@x", "a@x"]
			// counts as a duplicate, but ["a@x", "A@x"] does not.
			bool duplicateEmails = emails.Distinct().Count() != emails.Length;
			
			if (duplicateEmails)
				return BotUsersEmailsValidatorResult.DuplicateEmailsInMultiAddition;

			foreach (var email in emails)
			{
				BotUsersEmailsValidatorResult validationResult = GetValidationResult(email);
				if (validationResult != BotUsersEmailsValidatorResult.Valid)
					return validationResult;
			}
			return BotUsersEmailsValidatorResult.Valid;
		}

		private BotUsersEmailsValidatorResult GetValidationResult(string email)
		{
			if (_emailValidator.IsValidEmail(email) == false)
			{
				return BotUsersEmailsValidatorResult.NotCorrectEmail;
			}
			// This runs only after the format check passes, so a malformed address reports
			// NotCorrectEmail even if it is stored. The match against cached users uses exact,
			// case-sensitive equality.
			if (_botUsersStorage.GetCachedBotUsers().FirstOrDefault(user => user.Email == email) != null)
			{
				return BotUsersEmailsValidatorResult.EmailAlreadyRegistred;
			}
			return BotUsersEmailsValidatorResult.Valid;
		}
	}
}
