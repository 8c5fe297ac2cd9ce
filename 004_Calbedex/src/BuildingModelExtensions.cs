/*
 * Maps a building model entity to its DTO by copying five fields and converting its item list one
 * element at a time, returning null for a null entity.
 */
using System;

internal static class BuildingModelExtensions
{
	internal static BuildingModelDto ToBuildingModelDto(this BuildingModelEntity entity)
	{
		if (entity == null)
		{
			return null;
		}
		return new BuildingModelDto
		{
			BuildingModelID = entity.wuo,
			BuildingModelBaseID = entity.wup,
			FolderID = entity.wuq,
			UploadLogID = entity.wur,
			Filename = entity.wus,
			Properties = ((entity.qwh() == null) ? null : entity.qwh().ConvertAll<BuildingModelSummary>(new Converter<BuildingModelItem, BuildingModelSummary>(BuildingModelConverter.jdu)))
		};
	}
}
