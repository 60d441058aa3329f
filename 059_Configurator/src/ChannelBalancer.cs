using System.Collections.Generic;
using Gardalor.Config;
using ChannelBalancerStrings = Localization.Strings.Configurator.ChannelBalancer;

namespace Configurator
{
  internal partial class ChannelBalancer
  {
    private readonly Dictionary<SecServer, List<SecChannel>> _distrib;
    private readonly CommonConfig _commonConfig;

    /// <remarks>
    /// Порядок важен. Чем выше ранг (индекс), тем важней правило. Правила с большим рангом не могут ломать
    /// правила "слабее" (с меньшим рангом или index-ом где-то правее в списке).
    /// </remarks>
    public ChannelBalancer(Dictionary<SecServer, List<SecChannel>> distrib,
                           CommonConfig commonConfig)
    {
      _distrib = distrib;
      _commonConfig = commonConfig;
      // The rules share the per-server dictionaries and LicenseCounter objects by reference with
      // the fields filled in FillCounters. That is why the rules can be built here, before any
      // counting, and still see the current numbers when Balance runs. Both sound rules point at
      // the same dictionary and counter, because IncrementNeedLicenseCount counts a channel once
      // if either IsSoundOn or IsTransmitSoundOn is set.
      _rules = new List<LicenseRule>
      {
        new LicenseRule(
          ch => ch.IsSoundOn,
          lic => lic.MaxSoundChannels,
          _srvSndModules,
          ChannelBalancerStrings.SoundModuleLicenceExceeded,
          _soundModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsTransmitSoundOn,
          lic => lic.MaxSoundChannels,
          _srvSndModules,
          ChannelBalancerStrings.SoundModuleLicenceExceeded,
          _soundModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsPTZ,
          lic => lic.MaxPTZChannels,
          _srvPtzModules,
          ChannelBalancerStrings.PtzModuleLicenceExceeded,
          _ptzModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsFaceDetectorEnabled,
          lic => lic.MaxFaceDetectorChannels,
          _srvFdModules,
          ChannelBalancerStrings.FaceDetectionModuleLicenceExceeded,
          _faceDetectionModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsInteractiveSearchEnabled,
          lic => lic.MaxInteractiveSearchChannels,
          _srvIsModules,
          ChannelBalancerStrings.InteractiveSearchModuleLicenceExceeded,
          _interactiveSearchModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("a202c213-5e53-4ba0-93a3-a761274bcba8"),
          lic => lic.MaxFaceRecognChannels,
          _srvFaceModules,
          ChannelBalancerStrings.FaceRecognitionModuleLicenceExceeded,
          _faceRecognitionModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("b102c212-4e53-3ba0-83a3-e761274bcba9"),
          lic => lic.MaxPlateRecognChannels,
          _srvPlateModules,
          ChannelBalancerStrings.PlateRecognitionVitModuleLicenceExceeded,
          _plateRecognitionVitModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"),
          lic => lic.MaxTrackingChannels,
          _srvTrackerModules,
          ChannelBalancerStrings.TrackingModuleLicenceExceeded,
          _trackerModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("3FD6A594-8795-44F9-B1E1-8D53112E518C"),
          lic => lic.MaxPeopleCntChannels,
          _srvPeopleCntModules,
          ChannelBalancerStrings.PeopleCounterModuleLicenceExceeded,
          _peopleCountingModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("65051ABD-6493-4078-A187-628A1E04FCEF"),
          lic => lic.MaxCrowdCountingChannels,
          _srvCrowdCountingModules,
          ChannelBalancerStrings.CrowdCounterModuleLicenceExceeded,
          _crowdCountingModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("EDF48EE0-78B0-45C0-93A0-98E739996124"),
          lic => lic.MaxHeatMapChannels,
          _srvHeatMapModules,
          ChannelBalancerStrings.HeatMapModuleLicenceExceeded,
          _heatMapModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("AFB97843-1E21-432D-92D7-B7A8E271B321"),
          lic => lic.MaxQueueCounterChannels,
          _srvQueueCounterModules,
          ChannelBalancerStrings.QueueCounterModuleLicenceExceeded,
          _queueCounterModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("EDF48EE0-55B0-75C0-93A0-98E739AA6124"),
          lic => lic.MaxAbandonedObjectChannels,
          _srvAbandondentObjectModules,
          ChannelBalancerStrings.AbandonedObjectModuleLicenceExceeded,
          _abandonedObjectModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"),
          lic => lic.MaxFishEyeChannels,
          _srvFishEyeModules,
          ChannelBalancerStrings.FishEyeModuleLicenceExceeded,
          _fishEyeModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("5E779E1C-6AC9-4561-A004-1F4B11760B31"),
          lic => lic.MaxAutoMarshalChannels,
          _srvAutomarshalModules,
          ChannelBalancerStrings.PlateRecognitionAutoMarshalModuleLicenceExceeded,
          _plateRecognitionAutomarshalModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("C1E048A3-362B-4902-B588-51EA50A4B497"),
          lic => lic.MaxPersonalControlChannels,
          _srvActivityMonitoringModules,
          ChannelBalancerStrings.ActivityMonitoringModuleLicenceExceeded,
          _activityMonitoringModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("F41B3543-2738-4D8B-9FCE-E2399A7E9220"),
          lic => lic.MaxFireAndSmokeChannels,
          _srvSmokeFireDetectorModules,
          ChannelBalancerStrings.SmokeFireDetectionModuleLicenceExceeded,
          _smokeFireDetectionModuleLicenseCounter),
        new LicenseRule(
          ch => ch.SoundDetectorEnable,
          lic => lic.MaxLoudSoundChannels,
          _srvLoudSoundModules,
          ChannelBalancerStrings.SoundDetectionModuleLicenceExceeded,
          _loudSoundModuleLicenseCounter),
        new LicenseRule(
          ch => ch.IsAttachedAnalyst("19E81851-F745-4F71-AE70-1D4B7BC3900B"),
          lic => lic.MaxPeopleCnt3DChannels,
          _srvPeopleCnt3DModules,
          ChannelBalancerStrings.PeopleCounter3DModuleLicenceExceeded,
          _peopleCounting3DModuleLicenseCounter)
      };
    }

    /// <summary>
    /// This first keeps each server within MaxCameras, then applies the licence rules one by one.
    /// The returned list holds one message for each rule whose shortage could not be resolved. An
    /// empty list means every rule was met.
    /// </summary>
    public List<string> Balance()
    {
      // Вообще, здесь достаточно баланансировки по числу каналов.
      // Но мы подстраховываемся и здесь. Если лицензии УСТ по каким-то причинам не сошлись с
      // числом каналов, расчет найдет от этого проблемы и сообщит либо об их исправлении,
      // либо об оставшихся неисправленных.
      foreach (SecServer srv in _distrib.Keys)
      {
        // tsrv starts at the overloaded server itself, so the first candidate is the server after
        // it in ServerNextFrom order.
        SecServer tsrv = srv;
        // The last channel in the list is the one offered to other servers. When it moves, the
        // next pass takes the new last channel.
        while (_distrib[srv].Count > srv.LicParams.MaxCameras)
        {
          SecChannel chDef = _distrib[srv][_distrib[srv].Count - 1];
          // tsrv is kept between passes, so the search for a server with free camera slots walks
          // on around the ring instead of restarting. The move is skipped when the ring comes back
          // to srv itself or the candidate server is already full.
          tsrv = _commonConfig.ServerNextFrom(tsrv);
          if (tsrv != srv && _distrib[tsrv].Count < tsrv.LicParams.MaxCameras)
          {
            _distrib[srv].Remove(chDef);
            _distrib[tsrv].Add(chDef);
          }
        }
      }
      // Counting is done only after the camera-limit pass, so the counters describe the final
      // per-server channel lists that the licence rules start from.
      FillCounters();
      List<string> errors = new List<string>();
      // Rules run in list order and each one sees the placement left by the rules before it. So a
      // later rule can only move channels in ways that the earlier rules'
      // IsChangeForbidden/IsMoveForbidden checks allow. The result holds at most one message per
      // rule, in rule order.
      foreach (LicenseRule rule in _rules)
      {
        string error = DoBalanceFoRule(rule);
        if (error != null)
          errors.Add(error);
      }
      return errors;
    }

    /// <summary>
    /// For each server this seeds the per-server counts, adds the server's licence limits and used
    /// licences to the system-wide totals, and then counts the channels assigned to it. The totals
    /// feed only the error messages.
    /// </summary>
    private void FillCounters()
    {
      foreach (SecServer srv in _distrib.Keys)
      {
        InitializeCounters(srv);
        IncrementMaxAndUsedLicenseCount(srv);
        foreach (SecChannel chDef in _distrib[srv])
          IncrementNeedLicenseCount(chDef, srv);
      }
    }

    /// <summary>
    /// Max totals add each server's licence limit and Used totals add what is already in use. For
    /// example, two servers licensed for 4 and 6 PTZ channels give MaxLicenseCount 10.
    /// </summary>
    private void IncrementMaxAndUsedLicenseCount(SecServer server)
    {
      LicParams usedLicenses = LicenseCheckHelper.GetUsedLicParams(_commonConfig, server.Id);

      _soundModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxSoundChannels;
      _soundModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxSoundChannels;

      _ptzModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxPTZChannels;
      _ptzModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxPTZChannels;

      _faceDetectionModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxFaceDetectorChannels;
      _faceDetectionModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxFaceDetectorChannels;

      _interactiveSearchModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxInteractiveSearchChannels;
      _interactiveSearchModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxInteractiveSearchChannels;

      _faceRecognitionModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxFaceRecognChannels;
      _faceRecognitionModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxFaceRecognChannels;

      _plateRecognitionVitModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxPlateRecognChannels;
      _plateRecognitionVitModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxPlateRecognChannels;

      _peopleCountingModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxPeopleCntChannels;
      _peopleCountingModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxPeopleCntChannels;

      _trackerModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxTrackingChannels;
      _trackerModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxTrackingChannels;

      _crowdCountingModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxCrowdCountingChannels;
      _crowdCountingModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxCrowdCountingChannels;

      _heatMapModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxHeatMapChannels;
      _heatMapModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxHeatMapChannels;

      _queueCounterModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxQueueCounterChannels;
      _queueCounterModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxQueueCounterChannels;

      _abandonedObjectModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxAbandonedObjectChannels;
      _abandonedObjectModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxAbandonedObjectChannels;

      _fishEyeModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxFishEyeChannels;
      _fishEyeModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxFishEyeChannels;

      _plateRecognitionAutomarshalModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxAutoMarshalChannels;
      _plateRecognitionAutomarshalModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxAutoMarshalChannels;

      _activityMonitoringModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxPersonalControlChannels;
      _activityMonitoringModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxPersonalControlChannels;

      _smokeFireDetectionModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxFireAndSmokeChannels;
      _smokeFireDetectionModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxFireAndSmokeChannels;

      _loudSoundModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxLoudSoundChannels;
      _loudSoundModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxLoudSoundChannels;

      _peopleCounting3DModuleLicenseCounter.MaxLicenseCount += server.LicParams.MaxPeopleCnt3DChannels;
      _peopleCounting3DModuleLicenseCounter.UsedLicenseCount += usedLicenses.MaxPeopleCnt3DChannels;
    }

    /// <summary>
    /// Each feature adds one to the channel's server count and one to the system-wide need. A
    /// channel with several features counts once in each of them.
    /// </summary>
    private void IncrementNeedLicenseCount(SecChannel chDef, SecServer server)
    {
      if (chDef.IsSoundOn || chDef.IsTransmitSoundOn)
      {
        _srvSndModules[server]++;
        _soundModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsPTZ)
      {
        _srvPtzModules[server]++;
        _ptzModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsFaceDetectorEnabled)
      {
        _srvFdModules[server]++;
        _faceDetectionModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsInteractiveSearchEnabled)
      {
        _srvIsModules[server]++;
        _interactiveSearchModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("a202c213-5e53-4ba0-93a3-a761274bcba8"))
      {
        _srvFaceModules[server]++;
        _faceRecognitionModuleLicenseCounter.NeedLicenseCount += 1;
      }

      // A channel with this analyst also counts towards the face recognition counters. A channel
      // carrying both analysts adds 2.
      if (chDef.IsAttachedAnalyst("90CCBB3C-1394-4C55-AF89-C160679F05D0"))
      {
        _srvFaceModules[server]++;
        _faceRecognitionModuleLicenseCounter.NeedLicenseCount += 1;
      }

      if (chDef.IsAttachedAnalyst("b102c212-4e53-3ba0-83a3-e761274bcba9"))
      {
        _srvPlateModules[server]++;
        _plateRecognitionVitModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"))
      {
        _srvTrackerModules[server]++;
        _trackerModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("3FD6A594-8795-44F9-B1E1-8D53112E518C"))
      {
        _srvPeopleCntModules[server]++;
        _peopleCountingModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("65051ABD-6493-4078-A187-628A1E04FCEF"))
      {
        _srvCrowdCountingModules[server]++;
        _crowdCountingModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("EDF48EE0-78B0-45C0-93A0-98E739996124"))
      {
        _srvHeatMapModules[server]++;
        _heatMapModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("AFB97843-1E21-432D-92D7-B7A8E271B321"))
      {
        _srvQueueCounterModules[server]++;
        _queueCounterModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("EDF48EE0-55B0-75C0-93A0-98E739AA6124"))
      {
        _srvAbandondentObjectModules[server]++;
        _abandonedObjectModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"))
      {
        _srvFishEyeModules[server]++;
        _fishEyeModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("5E779E1C-6AC9-4561-A004-1F4B11760B31"))
      {
        _srvAutomarshalModules[server]++;
        _plateRecognitionAutomarshalModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("C1E048A3-362B-4902-B588-51EA50A4B497"))
      {
        _srvActivityMonitoringModules[server]++;
        _activityMonitoringModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("F41B3543-2738-4D8B-9FCE-E2399A7E9220"))
      {
        _srvSmokeFireDetectorModules[server]++;
        _smokeFireDetectionModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.SoundDetectorEnable)
      {
        _srvLoudSoundModules[server]++;
        _loudSoundModuleLicenseCounter.NeedLicenseCount++;
      }

      if (chDef.IsAttachedAnalyst("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
      {
        _srvPeopleCnt3DModules[server]++;
        _peopleCounting3DModuleLicenseCounter.NeedLicenseCount++;
      }
    }

    /// <summary>
    /// The per-server dictionaries start from the licences already in use on the server, not from
    /// zero. IncrementNeedLicenseCount then adds one for each channel placed there that has the
    /// feature. Dictionary.Add throws ArgumentException on a key that is already present, so
    /// FillCounters, and therefore Balance, can run only once per ChannelBalancer instance.
    /// </summary>
    private void InitializeCounters(SecServer server)
    {
      LicParams usedLicenses = LicenseCheckHelper.GetUsedLicParams(_commonConfig, server.Id);
      _srvSndModules.Add(server, usedLicenses.MaxSoundChannels);
      _srvPtzModules.Add(server, usedLicenses.MaxPTZChannels);
      _srvFdModules.Add(server, usedLicenses.MaxFaceDetectorChannels);
      _srvIsModules.Add(server, usedLicenses.MaxInteractiveSearchChannels);
      _srvFaceModules.Add(server, usedLicenses.MaxFaceRecognChannels);
      _srvPlateModules.Add(server, usedLicenses.MaxPlateRecognChannels);
      _srvPeopleCntModules.Add(server, usedLicenses.MaxPeopleCntChannels);
      _srvTrackerModules.Add(server, usedLicenses.MaxTrackingChannels);
      _srvCrowdCountingModules.Add(server, usedLicenses.MaxCrowdCountingChannels);
      _srvHeatMapModules.Add(server, usedLicenses.MaxHeatMapChannels);
      _srvQueueCounterModules.Add(server, usedLicenses.MaxQueueCounterChannels);
      _srvAbandondentObjectModules.Add(server, usedLicenses.MaxAbandonedObjectChannels);
      _srvFishEyeModules.Add(server, usedLicenses.MaxFishEyeChannels);
      _srvAutomarshalModules.Add(server, usedLicenses.MaxAutoMarshalChannels);
      _srvActivityMonitoringModules.Add(server, usedLicenses.MaxPersonalControlChannels);
      _srvSmokeFireDetectorModules.Add(server, usedLicenses.MaxFireAndSmokeChannels);
      _srvLoudSoundModules.Add(server, usedLicenses.MaxLoudSoundChannels);
      _srvPeopleCnt3DModules.Add(server, usedLicenses.MaxPeopleCnt3DChannels);
    }

    /// <summary>
    /// This returns null when every server fits within this rule's licence after the exchanges and
    /// moves, and otherwise returns the formatted message for the first server that still exceeds
    /// it.
    /// </summary>
    private string DoBalanceFoRule(LicenseRule rule)
    {
      foreach (SecServer srv in _distrib.Keys)
      {
        // На srv невключенных каналов указанных параметров больше, чем доступно по его лицензии 
        int delta = rule.UsedLicenseCount[srv] - rule.GetAllowedFeatureCount(srv.LicParams);
        if (delta > 0)
        {
          // Сначала забираем включенные каналы, для них точно есть использованная лицензия
          List<SecChannel> channels = new List<SecChannel>();
          foreach (SecChannel chDef in _distrib[srv])
            if (rule.IsFunctionOnChannelEnabled(chDef))
              channels.Add(chDef);
          // Обрабатываем сначала каналы настроенные правильно (у них выключен ПУ),
          // это позволит избежать включения ПУ на них при работе с каналами с
          // неправильными настройками (когда на канале включено ПУ), 
          // что было чревато зацикливанием. Плюс, это оптимизация: лишний
          // раз ПУ не трогаем.
          List<SecChannel> exSuccess = new List<SecChannel>();
          foreach (SecChannel chDef in channels)
          {
            // An exchange swaps ch1 for a channel from another server, so both servers keep the
            // same number of channels and the camera limits reached in Balance still hold.
            if (TryExchangeChannel(chDef, srv))
            {
              delta--;
              if (delta == 0)
                break;
              // A channel that was exchanged now belongs to another server. It is collected so
              // that the move pass below does not try to move it again from srv.
              exSuccess.Add(chDef);
            }
          }
          if (delta > 0)
          {
            // Далее каналы с неправильными настройками
            foreach (SecChannel chDef in exSuccess)
              channels.Remove(chDef);
            foreach (SecChannel chDef in channels)
            {
              // Moving, unlike exchanging, changes the channel count of both servers. Only the
              // rules' IsMoveForbidden checks decide whether the target server can take ch1.
              if (TryMoveChannel(chDef, srv))
              {
                delta--;
                if (delta == 0)
                  break;
              }
            }
          }
          // Returning here skips the remaining servers for this rule, so at most one message comes
          // back per rule even if several servers are short. The format arguments are, in order,
          // the system-wide licence total, the licences in use and the licences needed.
          if (delta > 0)
            return string.Format(rule.ErrorMessage, rule.TotalSystemLicenseCounter.MaxLicenseCount,
              rule.TotalSystemLicenseCounter.UsedLicenseCount, rule.TotalSystemLicenseCounter.NeedLicenseCount);
        }
      }
      return null;
    }

    // Обменивает один из каналов сервера srv, не удовлетворяющих правилам, с каналом у других серверов.
    // Если ни один из вариантов не возможен, то возвращает false
    private bool TryExchangeChannel(SecChannel ch1, SecServer srv)
    {
      // ServerNextFrom is walked as a ring. The loop ends when it comes back to srv, so each other
      // server is tried once, in ring order after srv.
      SecServer tsrv = _commonConfig.ServerNextFrom(srv);
      // До конца круга
      while (tsrv != srv)
      {
        foreach (SecChannel ch2 in _distrib[tsrv])
        {
          bool change_is_not_forbidden = true;

          // Применяем каждое правило.
          // * Пытаемся выяснить, можно ли применить обмен при текущем правиле:
          // ** Если обмен запрещен, то не делаем его
          // ** Если обмен разрешен, то делаем его, в дальнейшем проверяем дополнительно только запреты
          bool should_change = false;
          foreach (LicenseRule rule in _rules)
          {
            // Нельзя переносить каналы с котроыми уже не все хорошо
            if (rule.IsChangeForbidden(ch1, ch2, tsrv) || rule.IsChangeForbidden(ch2, ch1, srv))
            {
              change_is_not_forbidden = false;
              break;
            }
            // Все хорошо, разрешаем использовать этот вариант
            if (rule.ShouldChange(ch1, ch2, srv))
            {
              should_change = true;
              continue;
            }
          }

          // Выполняем обмен, если разрешили
          if (change_is_not_forbidden && should_change)
          {
            // Each channel is removed and added in separate calls, so ch1 and ch2 end up at the
            // end of their new lists.
            _distrib[srv].Remove(ch1);
            _distrib[srv].Add(ch2);
            _distrib[tsrv].Remove(ch2);
            _distrib[tsrv].Add(ch1);
            // Every rule's counters are updated, not only the current rule's, because the two
            // swapped channels may carry other features too.
            foreach (LicenseRule rule in _rules)
              rule.ChangeCounters(ch1, ch2, srv, tsrv);
            return true;
          }
        }
        // не получилось переместить канал на tsrv,
        // переходим к следующему серверу
        tsrv = _commonConfig.ServerNextFrom(tsrv);
      }
      // ни на одном сервере не получилось,
      // сообщаем, что перенести не удалось
      return false;
    }

    // Переносит (перемещает) ch1 в один из серверов, не нарушая запрещенных правил.
    // Если ни один из вариантов не возможен, то возвращает false
    private bool TryMoveChannel(SecChannel ch1, SecServer srv)
    {
      SecServer tsrv = _commonConfig.ServerNextFrom(srv);
      // До конца круга
      while (tsrv != srv)
      {
        bool change_is_not_forbidden = true;
        // Применяем каждое правило.
        // * Пытаемся выяснить, можно ли применить перенос при текущем правиле:
        // ** Если перенос запрещен, то не делаем его
        // ** Если перенос разрешен, то делаем его, в дальнейшем проверяем дополнительно только запреты
        bool should_move = false;
        foreach (LicenseRule rule in _rules)
        {
          // One forbidding rule on the target server is enough to skip that server, and the next
          // server in the ring is tried.
          if (rule.IsMoveForbidden(ch1, tsrv))
          {
            change_is_not_forbidden = false;
            break;
          }
          // ShouldMove is asked about srv, the source server, so whether a move is worth making
          // does not depend on the candidate target.
          if (rule.ShouldMove(ch1, srv))
          {
            should_move = true;
            continue;
          }
        }

        // Выполняем перенос, если разрешили
        if (change_is_not_forbidden && should_move)
        {
          _distrib[srv].Remove(ch1);
          _distrib[tsrv].Add(ch1);
          // Counters for all rules move with the channel, so later rules see the new placement.
          foreach (LicenseRule rule in _rules)
            rule.MoveCounters(ch1, srv, tsrv);
          return true;
        }
        tsrv = _commonConfig.ServerNextFrom(tsrv);
      }
      return false;
    }
  }

  #region Сторонние настройки для работы с правилами

  partial class ChannelBalancer
  {
    // Список правил
    private readonly List<LicenseRule> _rules;

    #region Счетчики, для обработки правил

    // Количество модулей шума, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvSndModules = new Dictionary<SecServer, int>();

    // Количество модулей ПУ, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvPtzModules = new Dictionary<SecServer, int>();

    // Количество модулей детектора лиц, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvFdModules = new Dictionary<SecServer, int>();

    // Количество модулей интерактивного поиска, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvIsModules = new Dictionary<SecServer, int>();

    // Количество модулей распознавания лиц, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvFaceModules = new Dictionary<SecServer, int>();

    // Количество модулей распознавания номеров, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvPlateModules = new Dictionary<SecServer, int>();

    // Количество модулей счетчика людей, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvPeopleCntModules = new Dictionary<SecServer, int>();

    // Количество модулей счетчика 3D, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvPeopleCnt3DModules = new Dictionary<SecServer, int>();

    // Количество модулей трекинга, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvTrackerModules = new Dictionary<SecServer, int>();

    // Количество модулей напряженности, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvCrowdCountingModules = new Dictionary<SecServer, int>();

    // Количество модулей тепловой карты, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvHeatMapModules = new Dictionary<SecServer, int>();

    // Количество модулей подсчета очередей, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvQueueCounterModules = new Dictionary<SecServer, int>();

    // Количество модулей брошенных предметов, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvAbandondentObjectModules = new Dictionary<SecServer, int>();

    // Количество модулей фишай, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvFishEyeModules = new Dictionary<SecServer, int>();

    // Количество модулей автомаршала, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvAutomarshalModules = new Dictionary<SecServer, int>();

    // Количество модулей контроля деятельности персонала, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvActivityMonitoringModules = new Dictionary<SecServer, int>();

    // Количество модулей детектора дыма и огня, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvSmokeFireDetectorModules = new Dictionary<SecServer, int>();

    // Количество модулей детектора шума, включенных на этих серверах
    private readonly Dictionary<SecServer, int> _srvLoudSoundModules = new Dictionary<SecServer, int>();

    #endregion

    #region Лицензионные счетчики

    // Счетчик модулей шума
    private readonly LicenseCounter _soundModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей ПУ
    private readonly LicenseCounter _ptzModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей детектора лиц
    private readonly LicenseCounter _faceDetectionModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей интерактивного поиска
    private readonly LicenseCounter _interactiveSearchModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей распозавания лиц
    private readonly LicenseCounter _faceRecognitionModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей распознавания номеров
    private readonly LicenseCounter _plateRecognitionVitModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей счетчика людей
    private readonly LicenseCounter _peopleCountingModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей счетчика 3D
    private readonly LicenseCounter _peopleCounting3DModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей трекинга
    private readonly LicenseCounter _trackerModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей напряженности
    private readonly LicenseCounter _crowdCountingModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей тепловой карты
    private readonly LicenseCounter _heatMapModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей подсчета очередей
    private readonly LicenseCounter _queueCounterModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей брошенных предметов
    private readonly LicenseCounter _abandonedObjectModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей фишай
    private readonly LicenseCounter _fishEyeModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей автомаршала
    private readonly LicenseCounter _plateRecognitionAutomarshalModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей контроля деятельности персонала
    private readonly LicenseCounter _activityMonitoringModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей детектора дыма и огня
    private readonly LicenseCounter _smokeFireDetectionModuleLicenseCounter = new LicenseCounter();

    // Счетчик модулей детектора шума
    private readonly LicenseCounter _loudSoundModuleLicenseCounter = new LicenseCounter();

    #endregion
  }

  #endregion
}
