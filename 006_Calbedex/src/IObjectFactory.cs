using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IObjectFactory
{
  bjg MakeBjg(SiteRightsRecord source);

  ProjectAccessList MakeAxf(cdk source);

  pa MakePa(asm source);

  FolderTree MakeFg(ProjectIdCommand source);

  LanguageEntry MakeBnu(ProjectIdSelection source);

  yx MakeYx(byt source);

  ProjectHistory MakeAax(kt source);

  bbx MakeBbx(bbs source);

  aic MakeAic(bih source);

  bxs MakeBxs(ProjectIdQuery source);

  ProjectContainer MakeTh(ProjectIdFilter source);

  pj MakePj(bew source);

  bep MakeBep(ayx source);

  bhj MakeBhj(btg source);

  QueryResponse MakeBlx(BuildingModelRequest source);

  bug MakeBug(ProjectFolderScope source);
}
