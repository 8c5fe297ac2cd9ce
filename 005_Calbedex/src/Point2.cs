// Point2 (005, 009 callers) is the two-component double point written as Point2D: one type under both names.
global using Point2 = Point2D;
