/*
 * Each ticket-sales backend operation gets a static method that opens its own service proxy
 * through GetBackend, makes one remote call and disposes the proxy. No state is kept between
 * calls, so callers hold the returned accounts, products, stock and orders themselves and pass
 * orders or lines back to refresh or cancel them.
 */
using WeldaVo.Lanvelio;
using System;

namespace WeldaVo.DataAquisition
{
    public class TicketSales
    {
        public static TicketSalesAccountItem[] GetAccounts()
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesGetAccounts();
            }
        }

        public static TicketSalesProductItem[] GetProducts()
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesGetProducts();
            }
        }
        public static TicketSalesProductGroupItem[] GetProductGroups()
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesGetProductGroups();
            }
        }
        public static TicketSalesStockItem[] GetStockItems()
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesGetAvailableStocks();
            }
        }
        /// <summary>
        /// Returns the backend's answer for the given lines, so callers must read the refreshed
        /// data from the returned array.
        /// </summary>
        public static TicketSalesOrderLineItem[] RefreshLines(TicketSalesOrderLineItem[] Lines)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesRefreshLines(Lines);
            }
        }
        public static TicketSalesOrderItem RefreshOrder(TicketSalesOrderItem Order)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.TicketSalesRefreshOrder(Order);
            }
        }
        /// <summary>
        /// Returns nothing, so the caller has no result to check. To see the order's state
        /// afterwards it must be fetched again, for example through RefreshOrder or GetOrders.
        /// </summary>
        public static void CancelOrder(TicketSalesOrderItem Order)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                backend.TicketSalesCancelOrder(Order);
            }
        }
        public static void CancelOrderLine(TicketSalesOrderLineItem Line)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                backend.TicketSalesCancelOrderLine(Line);
            }
        }
        /// <summary>
        /// Passes the focus date with a fixed true flag to the backend's GetOrders, which, unlike
        /// the other calls here, has no TicketSales prefix.
        /// </summary>
        public static TicketSalesOrderItem[] GetOrders(DateTime focusDate)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.GetOrders(focusDate, true);
            }
        }

    }
}
