using System;
using System.Linq;
using Gardalor.ClientServer;
using ConfigStorage.RequestProcessors;

// ReSharper disable once CheckNamespace
[RawRequestProcessorRegInfo(NeedAuth = true, RequestName = "command", RequestProcessorType = typeof(CommandRequestProcessor))]
class CommandRequestProcessor : RawRequestProcessorBase
{
	private readonly Gardalor.IMcLogger
		_logger; // логгер, назначен в конструкторе, так как необходим задолго до инициализации процессора команд

	private ExternalCommandProcessor _commandProcessor; // экземпляр процессора внешней команды

	private int _networkId; // ид. получившегося сетевого объекта

	private ClientResponder
		_responder; // ответ от сервера, назначен в методе ValidateRequest

	private readonly ISingleServerConfigProvider _serverProvidingService;
	private readonly CommandProcessorExecContext _commandProcessorExecContext;
	private readonly IConfigSynchronizer _configStorageService;
	private readonly CommandProcessorLocator _requestProcessorLocator;
	private readonly Gardalor.Config.IAuthorizator _authorizator;


	public CommandRequestProcessor(ISingleServerConfigProvider serverProvidingService,
		CommandProcessorExecContext commandProcessorExecContext,
		IConfigSynchronizer configStorageService, CommandProcessorLocator requestProcessorLocator,
		Gardalor.Config.IAuthorizator authorizator)
	{
		if (serverProvidingService == null)
		{
			throw new ArgumentNullException(nameof(serverProvidingService));
		}

		_serverProvidingService = serverProvidingService;
		_commandProcessorExecContext = commandProcessorExecContext;
		_requestProcessorLocator = requestProcessorLocator;
		_authorizator = authorizator;
		_configStorageService = configStorageService;
		_logger = _commandProcessorExecContext.Logger;
	}

	/// <summary>
	/// Headers and encoding must be set before StartProcessing, since the response is built from
	/// there on.
	/// </summary>
	protected override void PrepareResponse()
	{
		GetResponse().SetDebugOutputDisabled(false); // не отключаем вывод отладочной информации
		GetResponse().SetShowErrorDetails(false); // отключаем показ деталей ошибки

		GetResponse().SetEncoding(System.Text.Encoding.UTF8); // задаем кодировку ответа


		// Allows any origin, so browser pages on other hosts can call this endpoint.
		GetResponse().AddHeader("Access-Control-Allow-Origin", "*");


		StartProcessing(); // запускаем обработку запроса
	}

	/// <summary>
	/// Either runs the command here or forwards it through CommandExecutor; failures set an error
	/// response and are then rethrown.
	/// </summary>
	public override void ProcessRequest()
	{
		object resultObject;

		try
		{
			// A rejected request has already got its response from ValidateRequest.
			if (!ValidateRequest())
			{
				return;
			}

			// если процессор команд должен быть выполнен непосредственно на целевом сервере - то выполняем его и завершаем обработку
			if (_commandProcessor.ExecuteOnTargetServer)
			{
				resultObject = _commandProcessor.Execute(_commandProcessorExecContext);
			}
			else
			{
				var executor =
					new CommandExecutor(_serverProvidingService,
						_configStorageService); // создаем экземпляр перенаправителя

				resultObject = executor.Execute(_commandProcessor, _commandProcessorExecContext,
					GetAuthInfo());
			}
		}
		catch (Exception e)
		{
			_logger.LogInfo("An error occurred when processing a request " +
												 GetRequest().GetRequestInfo() + ".");
			// A missing target client gets its own response so callers can tell it from a server
			// fault.
			if (e is ClientNotFoundExecuteException)
			{
				_responder
					.SetClientNotConnected(); // запускаем формирование ответа о том, что запрошенный клиент не подключилен
			}
			else
			{
				_responder
					.SetServerError(); // запускаем формирование ответа об ошибке сервера, передаваемый клиенту
			}

			throw;
		}

		_responder
			.SetResult(resultObject); // запускаем формирование ответа на основании полученного результата

		//Запрос выполнен
		_logger.LogInfo("Request " + GetRequest().GetRequestInfo() + " successfully processed.");
	}

	/// <summary>
	/// The responder is created first so every rejection below can write into it.
	/// </summary>
	private bool ValidateRequest()
	{
		// получаем заголовок запроса
		var commandType = GetCommandType();

		_responder = CreateResponder();

		if (string.IsNullOrWhiteSpace(
			commandType)) // если тип команды не задан - заканчиваем обработку, ставим соответствующий ответ
		{
			_logger.LogInfo("Request " + GetRequest().GetRequestInfo() +
												 " rejected.Unknown team.");

			// формируем ответ с ошибочной командой
			_responder.SetUnknownCommand();
			return false;
		}

		//ищем и создаем требуемый процессор для обработки с задаными аргументами
		Tracker.Track("HttpExternalCommand", new[] { commandType });

		// обработка переданного networkId
		if (GetQueryParameters().ContainsKey("networkId"))
		{
			// A missing or non-numeric value leaves the network id at zero.
			Int32.TryParse(GetQueryParameters()["networkId"], out _networkId);
		}

		try
		{
			// An unknown type shows up as a resolve failure, so it gets the same answer as an
			// empty type.
			_commandProcessor = CreateCommandProcessor(commandType);
		}
		catch (Gardalor.Core.ServiceResolveException)
		{
			_logger.LogInfo("Request " + GetRequest().GetRequestInfo() +
												 " rejected.Unknown team.");

			// формируем ответ с ошибочной командой
			_responder.SetUnknownCommand();
			return false;
		}

		// валидируем аргументы (проверяем имеют ли пришедшие аргументы верный формат/тип)
		if (_commandProcessor.ValidateArguments())
		{
			return true;
		}

		_logger.LogInfo("Request " + GetRequest().GetRequestInfo() +
											 " rejected.Invalid arguments.");
		_responder.SetInvalidArguments(); //формируем ответ о том, что переданы неверные аргументы

		return false;
	}

	/// <summary>
	/// Lower-cased, so "Foo" and "foo" select the same processor; returns null when the parameter
	/// is absent.
	/// </summary>
	private string GetCommandType()
	{
		if (!GetQueryParameters().TryGetValue("type", out var commandType))
		{
			return null;
		}

		return commandType.ToLowerInvariant();
	}

	private ExternalCommandProcessor CreateCommandProcessor(string commandType)
	{
		var commandProcessor = _requestProcessorLocator.GetCommandProcessor(commandType);

		// The user may be null when authentication fails; the processor receives it as is.
		commandProcessor.InitCommandProcessor(
			_authorizator.TryGetAuthenticatedUser(GetAuthInfo()),
			GetArguments());


		return commandProcessor;
	}

	private ClientResponder CreateResponder()
	{
		return ClientResponder.Create(
			SetErrorStatus, // устанавливаем метод для установки ошибочного http-статуса
			GetQueryParameters(), //из параметров запроса
			GetRequest().GetRawContent()); // Содержимое забиваем предварительно параметрами исходного запроса
	}

	/// <summary>
	/// Every query parameter, "type" and "networkId" included, is passed as an argument.
	/// </summary>
	private System.Collections.Generic.IEnumerable<KeyValueArgument> GetArguments()
	{
		return GetQueryParameters()
			.Select(pair => new KeyValueArgument(pair.Key, pair.Value));
	}
}
