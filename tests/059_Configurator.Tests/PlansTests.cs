using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.TabPlans;
using Gardalor.Config;
using Xunit;

/// <summary>The plans tab as the editor shell drives it, and the plan editing rules of the floor-plan editor.</summary>
[Collection("UserSession")]
public class PlansTests
{
    private readonly CommonConfig _config = new CommonConfig();
    private readonly SecChannel _gate = new SecChannel { Id = Guid.NewGuid(), Name = "gate", DevTypeId = Guid.NewGuid() };

    public PlansTests()
    {
        _config.ChannelsConfig.RootSecObject.channels.Add(_gate);
    }

    [Fact]
    public void PlansTabIsLoadedAndPassesSaveAndApplyToTheEditor()
    {
        // As ViewModelsFactory.CreatePlansEditorVm builds the tab; PlansEditorWrapper then listens to it.
        bool loaded = false;
        var plansTab = new PlansEditorVm();
        plansTab.Initialize(null, _config, null, null, null, null, () => loaded = true);
        var heard = new List<string>();
        plansTab.NeedSavePlan += () => heard.Add("save");
        plansTab.ConfigApplying += () => heard.Add("apply");

        plansTab.SaveConfigSettings();
        plansTab.ApplyConfigSettings();
        plansTab.Dispose();
        plansTab.SaveConfigSettings();

        Assert.True(loaded);
        Assert.Same(_config, plansTab.CommonConfig);
        Assert.Equal(new[] { "save", "apply" }, heard);
    }

    [Fact]
    public void PlansAreMadeAfterTheFoldersWithTheirCamerasOnThem()
    {
        _config.Plans.Add(new Plan("all") { Id = Guid.Empty });
        var floor = new SecObject { Id = Guid.NewGuid(), Name = "floor" };
        var room = new SecObject { Id = Guid.NewGuid(), Name = "room", channels = { new SecChannel { Id = Guid.NewGuid() } } };
        floor.childObjects.Add(room);
        floor.channels.Add(_gate);
        _config.ChannelsConfig.RootSecObject.channels.Clear();
        _config.ChannelsConfig.RootSecObject.childObjects.Add(floor);

        SecObjToPlanHierarchyConverter.AddSecObjHierarchyToConfig(_config, _config.ChannelsConfig.RootSecObject, out List<Plan> made);

        Assert.Equal(new[] { "floor", "room" }, made.Select(plan => plan.Name));
        Assert.Equal(new[] { made[0].Id }, _config.Plans[0].Children);
        Assert.Equal(made[0].Id, made[1].Parent);
        Assert.Equal(new[] { made[1].Id }, made[0].Children);
        Assert.Equal(_gate.Id, Assert.Single(made[0].cameras).channel_id);
        Assert.Equal(room.channels[0].Id, Assert.Single(made[1].cameras).channel_id);
    }

    [Fact]
    public void LinkedPlansLoseBothLinksWhenOneIsDeleted()
    {
        // The steps PlansImageEditor takes: a link placed on the first plan, its partner on the second,
        // both pointed at each other; deleting one deletes its partner on the other plan first.
        Plan first = new Plan("first"), second = new Plan("second");
        first.AddCoordLink(10, 10, Guid.Empty, 0);
        second.AddCoordLink(20, 20, Guid.Empty, 0);
        second.AddCoordLink(30, 30, Guid.Empty, 0);
        int firstLink = first.coord_links[0].id, secondLink = second.coord_links[1].id;
        second.SetPlanForCoordLink(secondLink, first.Id, firstLink, 0);
        first.SetPlanForCoordLink(firstLink, second.Id, secondLink, 0);

        second.DeleteSecondCoordLink(firstLink);
        first.DeleteCoordLink(firstLink);

        Assert.Empty(first.coord_links);
        Assert.Equal(20, Assert.Single(second.coord_links).abscissa);
    }
}
