#pragma warning disable 1591

namespace RALVONO.Staff.Shared {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class WorkPlaceDS : global::System.Data.DataSet {
        
        /// <summary>
        /// Rebinds every typed table field and relation field to the objects held in the base
        /// collections. Run it whenever those collections may hold different instances than the
        /// fields, for example after the set has been built, loaded or deserialized. Otherwise the
        /// typed accessors keep pointing at stale tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            // The name lookup yields null when no table of that name exists, and casting null is
            // allowed. A missing table therefore leaves the field null instead of failing. A table
            // that exists under this name but has a different type makes the cast throw
            // InvalidCastException.
            this.tableTWorkPlaces = ((TWorkPlacesDataTable)(base.Tables["TWorkPlaces"]));
            if ((initTable == true)) {
                // The null check matters only because a table may be absent. Without it, a set
                // loaded without this table would throw here instead of leaving the field null.
                if ((this.tableTWorkPlaces != null)) {
                    this.tableTWorkPlaces.InitVars();
                }
            }
            this.tableTWorkPlaceTypes = ((TWorkPlaceTypesDataTable)(base.Tables["TWorkPlaceTypes"]));
            if ((initTable == true)) {
                if ((this.tableTWorkPlaceTypes != null)) {
                    this.tableTWorkPlaceTypes.InitVars();
                }
            }
            this.tableTWorkPlaceOrganization = ((TWorkPlaceOrganizationDataTable)(base.Tables["TWorkPlaceOrganization"]));
            if ((initTable == true)) {
                if ((this.tableTWorkPlaceOrganization != null)) {
                    this.tableTWorkPlaceOrganization.InitVars();
                }
            }
            // Link tables such as this one are bound like any other table. Their relations are
            // resolved from the base collection further down, not here.
            this.tableTRelWorkPlace_PayType = ((TRelWorkPlace_PayTypeDataTable)(base.Tables["TRelWorkPlace_PayType"]));
            if ((initTable == true)) {
                if ((this.tableTRelWorkPlace_PayType != null)) {
                    this.tableTRelWorkPlace_PayType.InitVars();
                }
            }
            this.tableTRelWorkPlace_WorkPlaceSetting = ((TRelWorkPlace_WorkPlaceSettingDataTable)(base.Tables["TRelWorkPlace_WorkPlaceSetting"]));
            if ((initTable == true)) {
                if ((this.tableTRelWorkPlace_WorkPlaceSetting != null)) {
                    this.tableTRelWorkPlace_WorkPlaceSetting.InitVars();
                }
            }
            this.tableTPlanApprovalSettings = ((TPlanApprovalSettingsDataTable)(base.Tables["TPlanApprovalSettings"]));
            if ((initTable == true)) {
                if ((this.tableTPlanApprovalSettings != null)) {
                    this.tableTPlanApprovalSettings.InitVars();
                }
            }
            this.tableTDemandElements = ((TDemandElementsDataTable)(base.Tables["TDemandElements"]));
            if ((initTable == true)) {
                if ((this.tableTDemandElements != null)) {
                    this.tableTDemandElements.InitVars();
                }
            }
            this.tableTPayPeriods = ((TPayPeriodsDataTable)(base.Tables["TPayPeriods"]));
            if ((initTable == true)) {
                if ((this.tableTPayPeriods != null)) {
                    this.tableTPayPeriods.InitVars();
                }
            }
            this.tableTWorkPlaceSettings = ((TWorkPlaceSettingsDataTable)(base.Tables["TWorkPlaceSettings"]));
            if ((initTable == true)) {
                if ((this.tableTWorkPlaceSettings != null)) {
                    this.tableTWorkPlaceSettings.InitVars();
                }
            }
            this.tableTAssignGroups = ((TAssignGroupsDataTable)(base.Tables["TAssignGroups"]));
            if ((initTable == true)) {
                if ((this.tableTAssignGroups != null)) {
                    this.tableTAssignGroups.InitVars();
                }
            }
            this.tableTQualifications = ((TQualificationsDataTable)(base.Tables["TQualifications"]));
            if ((initTable == true)) {
                if ((this.tableTQualifications != null)) {
                    this.tableTQualifications.InitVars();
                }
            }
            this.tableTWorkFunctions = ((TWorkFunctionsDataTable)(base.Tables["TWorkFunctions"]));
            if ((initTable == true)) {
                if ((this.tableTWorkFunctions != null)) {
                    this.tableTWorkFunctions.InitVars();
                }
            }
            this.tableTEmpTypeSeries = ((TEmpTypeSeriesDataTable)(base.Tables["TEmpTypeSeries"]));
            if ((initTable == true)) {
                if ((this.tableTEmpTypeSeries != null)) {
                    this.tableTEmpTypeSeries.InitVars();
                }
            }
            this.tableTStoredReports = ((TStoredReportsDataTable)(base.Tables["TStoredReports"]));
            if ((initTable == true)) {
                if ((this.tableTStoredReports != null)) {
                    this.tableTStoredReports.InitVars();
                }
            }
            this.tableTNotes = ((TNotesDataTable)(base.Tables["TNotes"]));
            if ((initTable == true)) {
                if ((this.tableTNotes != null)) {
                    this.tableTNotes.InitVars();
                }
            }
            this.tableTWorkPlaceExchanges = ((TWorkPlaceExchangesDataTable)(base.Tables["TWorkPlaceExchanges"]));
            if ((initTable == true)) {
                if ((this.tableTWorkPlaceExchanges != null)) {
                    this.tableTWorkPlaceExchanges.InitVars();
                }
            }
            this.tableTPayExport_Types = ((TPayExport_TypesDataTable)(base.Tables["TPayExport_Types"]));
            if ((initTable == true)) {
                if ((this.tableTPayExport_Types != null)) {
                    this.tableTPayExport_Types.InitVars();
                }
            }
            this.tableTAssignSets = ((TAssignSetsDataTable)(base.Tables["TAssignSets"]));
            if ((initTable == true)) {
                if ((this.tableTAssignSets != null)) {
                    this.tableTAssignSets.InitVars();
                }
            }
            // The parent table TAssignSets was bound just above. Nothing in this method depends on
            // that order, though, because relations are read only after all tables are bound.
            this.tableTAssignSetElements = ((TAssignSetElementsDataTable)(base.Tables["TAssignSetElements"]));
            if ((initTable == true)) {
                if ((this.tableTAssignSetElements != null)) {
                    this.tableTAssignSetElements.InitVars();
                }
            }
            this.tableTClientFiles = ((TClientFilesDataTable)(base.Tables["TClientFiles"]));
            if ((initTable == true)) {
                if ((this.tableTClientFiles != null)) {
                    this.tableTClientFiles.InitVars();
                }
            }
            this.tableTPayExport_Batches = ((TPayExport_BatchesDataTable)(base.Tables["TPayExport_Batches"]));
            if ((initTable == true)) {
                if ((this.tableTPayExport_Batches != null)) {
                    this.tableTPayExport_Batches.InitVars();
                }
            }
            this.tableTCashierRights = ((TCashierRightsDataTable)(base.Tables["TCashierRights"]));
            if ((initTable == true)) {
                if ((this.tableTCashierRights != null)) {
                    this.tableTCashierRights.InitVars();
                }
            }
            this.tableTEmpGroups = ((TEmpGroupsDataTable)(base.Tables["TEmpGroups"]));
            if ((initTable == true)) {
                if ((this.tableTEmpGroups != null)) {
                    this.tableTEmpGroups.InitVars();
                }
            }
            this.tableTSMSAutoSchedules = ((TSMSAutoSchedulesDataTable)(base.Tables["TSMSAutoSchedules"]));
            if ((initTable == true)) {
                if ((this.tableTSMSAutoSchedules != null)) {
                    this.tableTSMSAutoSchedules.InitVars();
                }
            }
            this.tableTEmpTypeValidations = ((TEmpTypeValidationsDataTable)(base.Tables["TEmpTypeValidations"]));
            if ((initTable == true)) {
                if ((this.tableTEmpTypeValidations != null)) {
                    this.tableTEmpTypeValidations.InitVars();
                }
            }
            this.tableTExtraPay_Sets = ((TExtraPay_SetsDataTable)(base.Tables["TExtraPay_Sets"]));
            if ((initTable == true)) {
                if ((this.tableTExtraPay_Sets != null)) {
                    this.tableTExtraPay_Sets.InitVars();
                }
            }
            this.tableTExtraPay_Categories = ((TExtraPay_CategoriesDataTable)(base.Tables["TExtraPay_Categories"]));
            if ((initTable == true)) {
                if ((this.tableTExtraPay_Categories != null)) {
                    this.tableTExtraPay_Categories.InitVars();
                }
            }
            this.tableTSignInUserControls = ((TSignInUserControlsDataTable)(base.Tables["TSignInUserControls"]));
            if ((initTable == true)) {
                if ((this.tableTSignInUserControls != null)) {
                    this.tableTSignInUserControls.InitVars();
                }
            }
            this.tableTDayLabels = ((TDayLabelsDataTable)(base.Tables["TDayLabels"]));
            if ((initTable == true)) {
                if ((this.tableTDayLabels != null)) {
                    this.tableTDayLabels.InitVars();
                }
            }
            // This child of TDayLabels is bound by name like the other tables. Its relation field
            // is set in the relation block below.
            this.tableTDayLabelElements = ((TDayLabelElementsDataTable)(base.Tables["TDayLabelElements"]));
            if ((initTable == true)) {
                if ((this.tableTDayLabelElements != null)) {
                    this.tableTDayLabelElements.InitVars();
                }
            }
            this.tableTPlanFlags = ((TPlanFlagsDataTable)(base.Tables["TPlanFlags"]));
            if ((initTable == true)) {
                if ((this.tableTPlanFlags != null)) {
                    this.tableTPlanFlags.InitVars();
                }
            }
            this.tableTControlValidations = ((TControlValidationsDataTable)(base.Tables["TControlValidations"]));
            if ((initTable == true)) {
                if ((this.tableTControlValidations != null)) {
                    this.tableTControlValidations.InitVars();
                }
            }
            this.tableTAutoNotifications = ((TAutoNotificationsDataTable)(base.Tables["TAutoNotifications"]));
            if ((initTable == true)) {
                if ((this.tableTAutoNotifications != null)) {
                    this.tableTAutoNotifications.InitVars();
                }
            }
            this.tableTEmploymentDataHelpers = ((TEmploymentDataHelpersDataTable)(base.Tables["TEmploymentDataHelpers"]));
            if ((initTable == true)) {
                if ((this.tableTEmploymentDataHelpers != null)) {
                    this.tableTEmploymentDataHelpers.InitVars();
                }
            }
            this.tableTExtraPay_Elements = ((TExtraPay_ElementsDataTable)(base.Tables["TExtraPay_Elements"]));
            if ((initTable == true)) {
                if ((this.tableTExtraPay_Elements != null)) {
                    this.tableTExtraPay_Elements.InitVars();
                }
            }
            this.tableTOccupations = ((TOccupationsDataTable)(base.Tables["TOccupations"]));
            if ((initTable == true)) {
                if ((this.tableTOccupations != null)) {
                    this.tableTOccupations.InitVars();
                }
            }
            this.tableTDayLabelRuleSets = ((TDayLabelRuleSetsDataTable)(base.Tables["TDayLabelRuleSets"]));
            if ((initTable == true)) {
                if ((this.tableTDayLabelRuleSets != null)) {
                    this.tableTDayLabelRuleSets.InitVars();
                }
            }
            this.tableTDayLabelRules = ((TDayLabelRulesDataTable)(base.Tables["TDayLabelRules"]));
            if ((initTable == true)) {
                if ((this.tableTDayLabelRules != null)) {
                    this.tableTDayLabelRules.InitVars();
                }
            }
            this.tableTWorkPlaceGroups = ((TWorkPlaceGroupsDataTable)(base.Tables["TWorkPlaceGroups"]));
            if ((initTable == true)) {
                if ((this.tableTWorkPlaceGroups != null)) {
                    this.tableTWorkPlaceGroups.InitVars();
                }
            }
            this.tableTRelWorkPlaceGroup_WorkPlace = ((TRelWorkPlaceGroup_WorkPlaceDataTable)(base.Tables["TRelWorkPlaceGroup_WorkPlace"]));
            if ((initTable == true)) {
                if ((this.tableTRelWorkPlaceGroup_WorkPlace != null)) {
                    this.tableTRelWorkPlaceGroup_WorkPlace.InitVars();
                }
            }
            this.tableTWebFrames = ((TWebFramesDataTable)(base.Tables["TWebFrames"]));
            if ((initTable == true)) {
                if ((this.tableTWebFrames != null)) {
                    this.tableTWebFrames.InitVars();
                }
            }
            this.tableTOccupationAutoRules = ((TOccupationAutoRulesDataTable)(base.Tables["TOccupationAutoRules"]));
            if ((initTable == true)) {
                if ((this.tableTOccupationAutoRules != null)) {
                    this.tableTOccupationAutoRules.InitVars();
                }
            }
            this.tableTReimbursement_Sets = ((TReimbursement_SetsDataTable)(base.Tables["TReimbursement_Sets"]));
            if ((initTable == true)) {
                if ((this.tableTReimbursement_Sets != null)) {
                    this.tableTReimbursement_Sets.InitVars();
                }
            }
            this.tableTReimbursement_Elements = ((TReimbursement_ElementsDataTable)(base.Tables["TReimbursement_Elements"]));
            if ((initTable == true)) {
                if ((this.tableTReimbursement_Elements != null)) {
                    this.tableTReimbursement_Elements.InitVars();
                }
            }
            this.tableTGridColSums = ((TGridColSumsDataTable)(base.Tables["TGridColSums"]));
            if ((initTable == true)) {
                if ((this.tableTGridColSums != null)) {
                    this.tableTGridColSums.InitVars();
                }
            }
            this.tableTCustomerNotes = ((TCustomerNotesDataTable)(base.Tables["TCustomerNotes"]));
            if ((initTable == true)) {
                if ((this.tableTCustomerNotes != null)) {
                    this.tableTCustomerNotes.InitVars();
                }
            }
            this.tableTPay_Sets = ((TPay_SetsDataTable)(base.Tables["TPay_Sets"]));
            if ((initTable == true)) {
                if ((this.tableTPay_Sets != null)) {
                    this.tableTPay_Sets.InitVars();
                }
            }
            // TPay_Elements is bound after TPay_Sets here. The relation name below puts
            // TPay_Elements first, so the relation name's order does not follow the table order.
            this.tableTPay_Elements = ((TPay_ElementsDataTable)(base.Tables["TPay_Elements"]));
            if ((initTable == true)) {
                if ((this.tableTPay_Elements != null)) {
                    this.tableTPay_Elements.InitVars();
                }
            }
            this.tableTContracts = ((TContractsDataTable)(base.Tables["TContracts"]));
            if ((initTable == true)) {
                if ((this.tableTContracts != null)) {
                    this.tableTContracts.InitVars();
                }
            }
            this.tableTAutoBreaks = ((TAutoBreaksDataTable)(base.Tables["TAutoBreaks"]));
            if ((initTable == true)) {
                if ((this.tableTAutoBreaks != null)) {
                    this.tableTAutoBreaks.InitVars();
                }
            }
            this.tableTUserTemplates = ((TUserTemplatesDataTable)(base.Tables["TUserTemplates"]));
            if ((initTable == true)) {
                if ((this.tableTUserTemplates != null)) {
                    this.tableTUserTemplates.InitVars();
                }
            }
            this.tableTUserTemplateSettings = ((TUserTemplateSettingsDataTable)(base.Tables["TUserTemplateSettings"]));
            if ((initTable == true)) {
                if ((this.tableTUserTemplateSettings != null)) {
                    this.tableTUserTemplateSettings.InitVars();
                }
            }
            // Relations are read only after every table field is set, so all the tables they join
            // are already in place. The relation name lookup returns null when no relation of that
            // name exists, so a missing relation leaves its field null and does not throw. Every
            // name must match the name under which the relation was added, character for
            // character. A renamed relation silently becomes null here.
            this.relationTWorkPlacesTRelWorkPlace_WorkPlaceSetting = base.Relations["TWorkPlacesTRelWorkPlace_WorkPlaceSetting"];
            // Some relation names carry an FK_ prefix and some do not. The string must match the
            // stored name exactly, so keep each name as it stands.
            this.relationFK_TAssignSets_TAssignSetElements = base.Relations["FK_TAssignSets_TAssignSetElements"];
            this.relationFK_TDayLabels_TDayLabelElements = base.Relations["FK_TDayLabels_TDayLabelElements"];
            this.relationTDayLabelRuleSets_TDayLabelRules = base.Relations["TDayLabelRuleSets_TDayLabelRules"];
            this.relationTWorkPlaceGroups_TRelWorkPlaceGroup_WorkPlace = base.Relations["TWorkPlaceGroups_TRelWorkPlaceGroup_WorkPlace"];
            this.relationFK_TReimbursement_Sets_TReimbursement_Elements = base.Relations["FK_TReimbursement_Sets_TReimbursement_Elements"];
            this.relationFK_TUserTemplates_TUserTemplateSettings = base.Relations["FK_TUserTemplates_TUserTemplateSettings"];
            // This name lists TPay_Elements before TPay_Sets, the reverse of the other FK_ names.
            // It must still be used exactly as written for the lookup to find the relation.
            this.relationFK_TPay_Elements_TPay_Sets = base.Relations["FK_TPay_Elements_TPay_Sets"];
        }
    }
}

#pragma warning restore 1591
