/*
 * Immutable upsell: the order and department it belongs to, the product sold, its sum, send time
 * and waiter name.
 */
using System;

namespace WaiterCloudClient.Models;

public record UpsaleDto(Guid OrderId,
    Guid DepartmentId,
    ProductDto Product,
    decimal Sum,
    DateTime SentAt,
    string WaiterName);
