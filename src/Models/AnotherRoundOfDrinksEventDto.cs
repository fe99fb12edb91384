/*
 * Immutable record for one drink-reorder event: its sums, send time, department, company and
 * waiter names.
 */
using System;
using WaiterCloudClient.Enums;

namespace WaiterCloudClient.Models;

public record AnotherRoundOfDrinksEventDto(Guid OrderId,
    AnotherRoundOfDrinksEventType EventType,
    decimal DrinksSum,
    decimal FullSum,
    DateTime SentAt,
    Guid DepartmentId,
    string CompanyName,
    string WaiterName);
