namespace CalraTec
{
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService
    {
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAlcoGroupResponse> ILNetworkConfigurationService.SaveAlcoGroupAsync(SaveAlcoGroupRequest request)
        {
            return base.Channel.SaveAlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveAlcoGroupResponse> SaveAlcoGroupAsync(string id, AcsAlcoGroupSaveData data)
        {
            SaveAlcoGroupRequest inValue = new SaveAlcoGroupRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveAlcoGroupAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CalraTec.SetEmployees2AlcoGroupResponse CalraTec.ILNetworkConfigurationService.SetEmployees2AlcoGroup(CalraTec.SetEmployees2AlcoGroupRequest request)
        {
            return base.Channel.SetEmployees2AlcoGroup(request);
        }
        
        public void SetEmployees2AlcoGroup(string alcoGroupId, string[] employeesIds, string[] deletedEmployeesIds)
        {
            CalraTec.SetEmployees2AlcoGroupRequest inValue = new CalraTec.SetEmployees2AlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.employeesIds = employeesIds;
            inValue.deletedEmployeesIds = deletedEmployeesIds;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetEmployees2AlcoGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetEmployees2AlcoGroupResponse> CalraTec.ILNetworkConfigurationService.SetEmployees2AlcoGroupAsync(CalraTec.SetEmployees2AlcoGroupRequest request)
        {
            return base.Channel.SetEmployees2AlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetEmployees2AlcoGroupResponse> SetEmployees2AlcoGroupAsync(string alcoGroupId, string[] employeesIds, string[] deletedEmployeesIds)
        {
            CalraTec.SetEmployees2AlcoGroupRequest inValue = new CalraTec.SetEmployees2AlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.employeesIds = employeesIds;
            inValue.deletedEmployeesIds = deletedEmployeesIds;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetEmployees2AlcoGroupAsync(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        AddEmployeePositionsToAlcoGroupResponse ILNetworkConfigurationService.AddEmployeePositionsToAlcoGroup(AddEmployeePositionsToAlcoGroupRequest request)
        {
            return base.Channel.AddEmployeePositionsToAlcoGroup(request);
        }

        public void AddEmployeePositionsToAlcoGroup(string alcoGroupId, string[] positionIds)
        {
            AddEmployeePositionsToAlcoGroupRequest inValue = new AddEmployeePositionsToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.positionIds = positionIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeePositionsToAlcoGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeePositionsToAlcoGroupResponse> ILNetworkConfigurationService.AddEmployeePositionsToAlcoGroupAsync(AddEmployeePositionsToAlcoGroupRequest request)
        {
            return base.Channel.AddEmployeePositionsToAlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddEmployeePositionsToAlcoGroupResponse> AddEmployeePositionsToAlcoGroupAsync(string alcoGroupId, string[] positionIds)
        {
            AddEmployeePositionsToAlcoGroupRequest inValue = new AddEmployeePositionsToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.positionIds = positionIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeePositionsToAlcoGroupAsync(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CalraTec.SetPositionCodesToAlcoGroupResponse CalraTec.ILNetworkConfigurationService.SetPositionCodesToAlcoGroup(CalraTec.SetPositionCodesToAlcoGroupRequest request)
        {
            return base.Channel.SetPositionCodesToAlcoGroup(request);
        }
        
        public void SetPositionCodesToAlcoGroup(string alcoGroupId, string[] codes)
        {
            CalraTec.SetPositionCodesToAlcoGroupRequest inValue = new CalraTec.SetPositionCodesToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.codes = codes;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetPositionCodesToAlcoGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetPositionCodesToAlcoGroupResponse> CalraTec.ILNetworkConfigurationService.SetPositionCodesToAlcoGroupAsync(CalraTec.SetPositionCodesToAlcoGroupRequest request)
        {
            return base.Channel.SetPositionCodesToAlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetPositionCodesToAlcoGroupResponse> SetPositionCodesToAlcoGroupAsync(string alcoGroupId, string[] codes)
        {
            CalraTec.SetPositionCodesToAlcoGroupRequest inValue = new CalraTec.SetPositionCodesToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.codes = codes;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetPositionCodesToAlcoGroupAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CalraTec.SetBiometricPermissionsResponse CalraTec.ILNetworkConfigurationService.SetBiometricPermissions(CalraTec.SetBiometricPermissionsRequest request)
        {
            return base.Channel.SetBiometricPermissions(request);
        }
        
        public void SetBiometricPermissions(CalraTec.CardTypeBiometricPermission[] perms)
        {
            CalraTec.SetBiometricPermissionsRequest inValue = new CalraTec.SetBiometricPermissionsRequest();
            inValue.perms = perms;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetBiometricPermissions(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetBiometricPermissionsResponse> CalraTec.ILNetworkConfigurationService.SetBiometricPermissionsAsync(CalraTec.SetBiometricPermissionsRequest request)
        {
            return base.Channel.SetBiometricPermissionsAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.SetBiometricPermissionsResponse> SetBiometricPermissionsAsync(CalraTec.CardTypeBiometricPermission[] perms)
        {
            CalraTec.SetBiometricPermissionsRequest inValue = new CalraTec.SetBiometricPermissionsRequest();
            inValue.perms = perms;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetBiometricPermissionsAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CalraTec.AddEmployeeGroupsToAlcoGroupResponse CalraTec.ILNetworkConfigurationService.AddEmployeeGroupsToAlcoGroup(CalraTec.AddEmployeeGroupsToAlcoGroupRequest request)
        {
            return base.Channel.AddEmployeeGroupsToAlcoGroup(request);
        }
        
        public void AddEmployeeGroupsToAlcoGroup(string alcoGroupId, CalraTec.EmployeeGroupForAlcoGroup[] groups)
        {
            CalraTec.AddEmployeeGroupsToAlcoGroupRequest inValue = new CalraTec.AddEmployeeGroupsToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.groups = groups;
            ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeeGroupsToAlcoGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddEmployeeGroupsToAlcoGroupResponse> CalraTec.ILNetworkConfigurationService.AddEmployeeGroupsToAlcoGroupAsync(CalraTec.AddEmployeeGroupsToAlcoGroupRequest request)
        {
            return base.Channel.AddEmployeeGroupsToAlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddEmployeeGroupsToAlcoGroupResponse> AddEmployeeGroupsToAlcoGroupAsync(string alcoGroupId, CalraTec.EmployeeGroupForAlcoGroup[] groups)
        {
            CalraTec.AddEmployeeGroupsToAlcoGroupRequest inValue = new CalraTec.AddEmployeeGroupsToAlcoGroupRequest();
            inValue.alcoGroupId = alcoGroupId;
            inValue.groups = groups;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeeGroupsToAlcoGroupAsync(inValue);
        }
    }
}
namespace MiteNo
{
    using System;
    using System.Text;

    public class App : System.Windows.Application, System.Windows.Markup.IComponentConnector
    {
        
        private bool _contentLoaded;
        
        public App()
        {
            this.InitializeComponent();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MiteNo;component/app.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\app.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }
    }

    internal class Helpers
    {
        public static string GetEmployeeFullName(string[] names)
        {
            var sb = new StringBuilder();

            foreach (string name in names)
            {
                if (!String.IsNullOrWhiteSpace(name))
                {
                    sb.Append(name.Trim());
                    sb.Append(" ");
                }
            }

            return sb.ToString().Trim();
        }
    }
}
