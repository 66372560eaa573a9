namespace WeldaVo.Lanvelio {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IService", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Service() {
            this.Url = "http://localhost/AndroidServices/Service.svc";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/CoreFunctionGetCompanyLogo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] CoreFunctionGetCompanyLogo() {
            object[] results = this.Invoke("CoreFunctionGetCompanyLogo", new object[] {});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/CoreFunctionGetGoogleMapImageUri", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public object[] CoreFunctionGetGoogleMapImageUri([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string destination, double lng, [System.Xml.Serialization.XmlIgnoreAttribute()] bool lngSpecified, double lat, [System.Xml.Serialization.XmlIgnoreAttribute()] bool latSpecified) {
            object[] results = this.Invoke("CoreFunctionGetGoogleMapImageUri", new object[] {destination, lng, lngSpecified, lat, latSpecified});
            return ((object[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesGetAccounts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesAccountItem[] TicketSalesGetAccounts() {
            object[] results = this.Invoke("TicketSalesGetAccounts", new object[] {});
            return ((TicketSalesAccountItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesGetProducts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesProductItem[] TicketSalesGetProducts() {
            object[] results = this.Invoke("TicketSalesGetProducts", new object[] {});
            return ((TicketSalesProductItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesGetProductGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesProductGroupItem[] TicketSalesGetProductGroups() {
            object[] results = this.Invoke("TicketSalesGetProductGroups", new object[] {});
            return ((TicketSalesProductGroupItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesGetAvailableStocks", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesStockItem[] TicketSalesGetAvailableStocks() {
            object[] results = this.Invoke("TicketSalesGetAvailableStocks", new object[] {});
            return ((TicketSalesStockItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesRefreshLines", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesOrderLineItem[] TicketSalesRefreshLines([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")] TicketSalesOrderLineItem[] Lines) {
            object[] results = this.Invoke("TicketSalesRefreshLines", new object[] {Lines});
            return ((TicketSalesOrderLineItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesRefreshOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TicketSalesOrderItem TicketSalesRefreshOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TicketSalesOrderItem Order) {
            object[] results = this.Invoke("TicketSalesRefreshOrder", new object[] {Order});
            return ((TicketSalesOrderItem)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesCancelOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TicketSalesCancelOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TicketSalesOrderItem Order) {
            this.Invoke("TicketSalesCancelOrder", new object[] {Order});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/TicketSalesCancelOrderLine", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TicketSalesCancelOrderLine([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TicketSalesOrderLineItem Line) {
            this.Invoke("TicketSalesCancelOrderLine", new object[] {Line});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/GetOrders", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
        public TicketSalesOrderItem[] GetOrders(System.DateTime focusDate, [System.Xml.Serialization.XmlIgnoreAttribute()] bool focusDateSpecified) {
            object[] results = this.Invoke("GetOrders", new object[] {focusDate, focusDateSpecified});
            return ((TicketSalesOrderItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetDrops", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikDropItem[] VanLogikGetDrops(int Driver) {
            object[] results = this.Invoke("VanLogikGetDrops", new object[] {Driver});
            return ((VanLogikDropItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetDropsOnRoute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikDropItem[] VanLogikGetDropsOnRoute(int RouteID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate) {
            object[] results = this.Invoke("VanLogikGetDropsOnRoute", new object[] {RouteID, deliveryDate});
            return ((VanLogikDropItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikUpdateDeliveryStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikUpdateDeliveryStatus([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VanLogikDropItem drop, out bool VanLogikUpdateDeliveryStatusResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikUpdateDeliveryStatusResultSpecified) {
            object[] results = this.Invoke("VanLogikUpdateDeliveryStatus", new object[] {drop});
            VanLogikUpdateDeliveryStatusResult = ((bool)(results[0]));
            VanLogikUpdateDeliveryStatusResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikUpdateDeliveryStatusOnly", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikUpdateDeliveryStatusOnly([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VanLogikDropItem drop, out bool VanLogikUpdateDeliveryStatusOnlyResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikUpdateDeliveryStatusOnlyResultSpecified) {
            object[] results = this.Invoke("VanLogikUpdateDeliveryStatusOnly", new object[] {drop});
            VanLogikUpdateDeliveryStatusOnlyResult = ((bool)(results[0]));
            VanLogikUpdateDeliveryStatusOnlyResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikSendMessage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikSendMessage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VanLogikMessageItem message, out bool VanLogikSendMessageResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikSendMessageResultSpecified) {
            object[] results = this.Invoke("VanLogikSendMessage", new object[] {message});
            VanLogikSendMessageResult = ((bool)(results[0]));
            VanLogikSendMessageResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/GetNewMessages", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikMessageItem[] GetNewMessages(System.DateTime dtMaxDate, [System.Xml.Serialization.XmlIgnoreAttribute()] bool dtMaxDateSpecified, int ORMN, [System.Xml.Serialization.XmlIgnoreAttribute()] bool ORMNSpecified) {
            object[] results = this.Invoke("GetNewMessages", new object[] {dtMaxDate, dtMaxDateSpecified, ORMN, ORMNSpecified});
            return ((VanLogikMessageItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetVans", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikVanItem[] VanLogikGetVans() {
            object[] results = this.Invoke("VanLogikGetVans", new object[] {});
            return ((VanLogikVanItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/SubmitVanCheck", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitVanCheck([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VanLogikVanCheckItem check) {
            this.Invoke("SubmitVanCheck", new object[] {check});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetRoutes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikRouteItem[] VanLogikGetRoutes(int Driver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate) {
            object[] results = this.Invoke("VanLogikGetRoutes", new object[] {Driver, deliveryDate});
            return ((VanLogikRouteItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetAllRoutesToDeliver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikRouteItem[] VanLogikGetAllRoutesToDeliver([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate) {
            object[] results = this.Invoke("VanLogikGetAllRoutesToDeliver", new object[] {deliveryDate});
            return ((VanLogikRouteItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetDrivers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikDriverItem[] VanLogikGetDrivers() {
            object[] results = this.Invoke("VanLogikGetDrivers", new object[] {});
            return ((VanLogikDriverItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikUpdateRouteDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikUpdateRouteDetails([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VanLogikRouteItem route, System.DateTime deliveryDate, out bool VanLogikUpdateRouteDetailsResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikUpdateRouteDetailsResultSpecified) {
            object[] results = this.Invoke("VanLogikUpdateRouteDetails", new object[] {route, deliveryDate});
            VanLogikUpdateRouteDetailsResult = ((bool)(results[0]));
            VanLogikUpdateRouteDetailsResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetAssignedDriverToRoute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikDriverItem[] VanLogikGetAssignedDriverToRoute(int deliveryAreaCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate) {
            object[] results = this.Invoke("VanLogikGetAssignedDriverToRoute", new object[] {deliveryAreaCode, deliveryDate});
            return ((VanLogikDriverItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetDriverToRouteAssignedStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikGetDriverToRouteAssignedStatus(int DriverID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate, out bool VanLogikGetDriverToRouteAssignedStatusResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikGetDriverToRouteAssignedStatusResultSpecified) {
            object[] results = this.Invoke("VanLogikGetDriverToRouteAssignedStatus", new object[] {DriverID, deliveryDate});
            VanLogikGetDriverToRouteAssignedStatusResult = ((bool)(results[0]));
            VanLogikGetDriverToRouteAssignedStatusResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikUpdateRouteCommitStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikUpdateRouteCommitStatus(int DriverID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate, out bool VanLogikUpdateRouteCommitStatusResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikUpdateRouteCommitStatusResultSpecified) {
            object[] results = this.Invoke("VanLogikUpdateRouteCommitStatus", new object[] {DriverID, deliveryDate});
            VanLogikUpdateRouteCommitStatusResult = ((bool)(results[0]));
            VanLogikUpdateRouteCommitStatusResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikSendMail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikSendMail([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string strTo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string strCC, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string strSubject, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string strAttachment, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string strEmailBody, out bool VanLogikSendMailResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikSendMailResultSpecified) {
            object[] results = this.Invoke("VanLogikSendMail", new object[] {strTo, strCC, strSubject, strAttachment, strEmailBody});
            VanLogikSendMailResult = ((bool)(results[0]));
            VanLogikSendMailResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikIsAllordersMarkedForDelivery", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VanLogikIsAllordersMarkedForDelivery(int DriverID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryDate, out bool VanLogikIsAllordersMarkedForDeliveryResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool VanLogikIsAllordersMarkedForDeliveryResultSpecified) {
            object[] results = this.Invoke("VanLogikIsAllordersMarkedForDelivery", new object[] {DriverID, deliveryDate});
            VanLogikIsAllordersMarkedForDeliveryResult = ((bool)(results[0]));
            VanLogikIsAllordersMarkedForDeliveryResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/GetVanLogikVehicleCheckList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
        public VanLogikVehicleCheckList[] GetVanLogikVehicleCheckList(int vehicleCheckInType, int vehicleType) {
            object[] results = this.Invoke("GetVanLogikVehicleCheckList", new object[] {vehicleCheckInType, vehicleType});
            return ((VanLogikVehicleCheckList[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/InsertVehicleCheckDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertVehicleCheckDetails([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] SubmitVehicleCheckRequest submitVehicleCheckRequest, out bool InsertVehicleCheckDetailsResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool InsertVehicleCheckDetailsResultSpecified) {
            object[] results = this.Invoke("InsertVehicleCheckDetails", new object[] {submitVehicleCheckRequest});
            InsertVehicleCheckDetailsResult = ((bool)(results[0]));
            InsertVehicleCheckDetailsResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/SendOutForDeliveryEmail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendOutForDeliveryEmail([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] EmailMessageDetails emailMessageDetails, out bool SendOutForDeliveryEmailResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool SendOutForDeliveryEmailResultSpecified) {
            object[] results = this.Invoke("SendOutForDeliveryEmail", new object[] {emailMessageDetails});
            SendOutForDeliveryEmailResult = ((bool)(results[0]));
            SendOutForDeliveryEmailResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/GetOutForDeliveryType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetOutForDeliveryType(out int GetOutForDeliveryTypeResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool GetOutForDeliveryTypeResultSpecified) {
            object[] results = this.Invoke("GetOutForDeliveryType", new object[] {});
            GetOutForDeliveryTypeResult = ((int)(results[0]));
            GetOutForDeliveryTypeResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/GetOutForDeliverySetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public VanLogikEmailSettings GetOutForDeliverySetting() {
            object[] results = this.Invoke("GetOutForDeliverySetting", new object[] {});
            return ((VanLogikEmailSettings)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/UpdateDriverAppVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDriverAppVersion(int UserID, bool appversionChange, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string Appversion, out bool UpdateDriverAppVersionResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool UpdateDriverAppVersionResultSpecified) {
            object[] results = this.Invoke("UpdateDriverAppVersion", new object[] {UserID, appversionChange, Appversion});
            UpdateDriverAppVersionResult = ((bool)(results[0]));
            UpdateDriverAppVersionResultSpecified = ((bool)(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService/VanLogikGetNewVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VanLogikGetNewVersion() {
            object[] results = this.Invoke("VanLogikGetNewVersion", new object[] {});
            return ((string)(results[0]));
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik")]
    [System.Serializable()]
    public partial class VanLogikDropItem {
        
        private string contactEmailAddressField;
        
        private string contactNameField;
        
        private string deliveryAcceptedByField;
        
        private int deliveryStatusField;
        
        private VanLogikDropItemLineImage[] entranceImagesField;
        
        private string failedNotesField;
        
        private string failedReasonField;
        
        private System.DateTime failedTimeField;
        
        private bool inSyncField;
        
        private VanLogikMessageItem[] messagesField;
        
        private string mobileNumberField;
        
        private int oRDAMNField;
        
        private int oRDropNumberField;
        
        private string oRInvMemoField;
        
        private int oRMNField;
        
        private string oRReferenceField;
        
        private VanLogikDropItemLine[] orderLinesField;
        
        private byte[] proofImageField;
        
        private string sLDeliveryAddressField;
        
        private string sLDeliveryTelephoneField;
        
        private System.DateTime sLDeliveryTimeField;
        
        private System.DateTime sLDeliveryTimeToField;
        
        private string sLDescriptionField;
        
        private string sLDriverNoteField;
        
        private string sLInvoiceNoteField;
        
        private string sTInvoiceNumField;
        
        private byte[] signImageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContactEmailAddress {
            get {
                return this.contactEmailAddressField;
            }
            set {
                this.contactEmailAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DeliveryAcceptedBy {
            get {
                return this.deliveryAcceptedByField;
            }
            set {
                this.deliveryAcceptedByField = value;
            }
        }
        
        public int DeliveryStatus {
            get {
                return this.deliveryStatusField;
            }
            set {
                this.deliveryStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public VanLogikDropItemLineImage[] EntranceImages {
            get {
                return this.entranceImagesField;
            }
            set {
                this.entranceImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FailedNotes {
            get {
                return this.failedNotesField;
            }
            set {
                this.failedNotesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FailedReason {
            get {
                return this.failedReasonField;
            }
            set {
                this.failedReasonField = value;
            }
        }
        
        public System.DateTime FailedTime {
            get {
                return this.failedTimeField;
            }
            set {
                this.failedTimeField = value;
            }
        }
        
        public bool InSync {
            get {
                return this.inSyncField;
            }
            set {
                this.inSyncField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public VanLogikMessageItem[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MobileNumber {
            get {
                return this.mobileNumberField;
            }
            set {
                this.mobileNumberField = value;
            }
        }
        
        public int ORDAMN {
            get {
                return this.oRDAMNField;
            }
            set {
                this.oRDAMNField = value;
            }
        }
        
        public int ORDropNumber {
            get {
                return this.oRDropNumberField;
            }
            set {
                this.oRDropNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ORInvMemo {
            get {
                return this.oRInvMemoField;
            }
            set {
                this.oRInvMemoField = value;
            }
        }
        
        public int ORMN {
            get {
                return this.oRMNField;
            }
            set {
                this.oRMNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ORReference {
            get {
                return this.oRReferenceField;
            }
            set {
                this.oRReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public VanLogikDropItemLine[] OrderLines {
            get {
                return this.orderLinesField;
            }
            set {
                this.orderLinesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ProofImage {
            get {
                return this.proofImageField;
            }
            set {
                this.proofImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SLDeliveryAddress {
            get {
                return this.sLDeliveryAddressField;
            }
            set {
                this.sLDeliveryAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SLDeliveryTelephone {
            get {
                return this.sLDeliveryTelephoneField;
            }
            set {
                this.sLDeliveryTelephoneField = value;
            }
        }
        
        public System.DateTime SLDeliveryTime {
            get {
                return this.sLDeliveryTimeField;
            }
            set {
                this.sLDeliveryTimeField = value;
            }
        }
        
        public System.DateTime SLDeliveryTimeTo {
            get {
                return this.sLDeliveryTimeToField;
            }
            set {
                this.sLDeliveryTimeToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SLDescription {
            get {
                return this.sLDescriptionField;
            }
            set {
                this.sLDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SLDriverNote {
            get {
                return this.sLDriverNoteField;
            }
            set {
                this.sLDriverNoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SLInvoiceNote {
            get {
                return this.sLInvoiceNoteField;
            }
            set {
                this.sLInvoiceNoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STInvoiceNum {
            get {
                return this.sTInvoiceNumField;
            }
            set {
                this.sTInvoiceNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] SignImage {
            get {
                return this.signImageField;
            }
            set {
                this.signImageField = value;
            }
        }
        
        public enum DeliveryStatusLookup {
            
            Available = 0,
            
            Delivered = 1,
            
            Failed = -1,
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesAccountItem {
        
        private int accountIDField;
        
        public int AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesProductItem {
        
        private int productIDField;
        
        public int ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesProductGroupItem {
        
        private int productGroupIDField;
        
        public int ProductGroupID {
            get {
                return this.productGroupIDField;
            }
            set {
                this.productGroupIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesStockItem {
        
        private int stockIDField;
        
        public int StockID {
            get {
                return this.stockIDField;
            }
            set {
                this.stockIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesOrderItem {
        
        private bool cancelledField;
        
        private TicketSalesOrderLineItem[] linesField;
        
        private System.DateTime orderDateField;
        
        private int orderIDField;
        
        public bool Cancelled {
            get {
                return this.cancelledField;
            }
            set {
                this.cancelledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TicketSalesOrderLineItem[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        public int OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/LanvelioServices.Model.TicketSales")]
    [System.Serializable()]
    public partial class TicketSalesOrderLineItem {
        
        private bool cancelledField;
        
        private int lineIDField;
        
        public bool Cancelled {
            get {
                return this.cancelledField;
            }
            set {
                this.cancelledField = value;
            }
        }
        
        public int LineID {
            get {
                return this.lineIDField;
            }
            set {
                this.lineIDField = value;
            }
        }
    }
    
    public partial class VanLogikVehicleCheckList {
        
        public enum InputTypes {
            
            Boolean = 0,
            
            String = 1,
        }
    }
}
