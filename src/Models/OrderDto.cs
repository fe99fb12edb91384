/*
 * Immutable order: its id, department, products, full sum and waiter name.
 */
using System;
using System.Collections.Generic;

namespace WaiterCloudClient.Models;

public record OrderDto(Guid Id,
    Guid DepartmentId,
    IReadOnlyList<ProductDto> Products,
    decimal FullSum,
    string WaiterName);
