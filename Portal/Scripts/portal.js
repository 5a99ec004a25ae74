// Client functions the portal's code-behind emits calls to (one shared file for all pages).
var timer = null, returnId = null, selectedGuid = null, disableTree = false;

// Messages registered by CxPortalPage.ShowClientError / ShowInfoMessage.
function openInfo(msg, arg) { alert(msg); }

// Confirmation before a delete; returns false (and stops the event) when the user declines.
function ConfirmWindow(msg, evt) {
    if (confirm(msg)) return true;
    if (evt) { if (evt.preventDefault) evt.preventDefault(); evt.returnValue = false; }
    return false;
}

// Grid tool bars: the "new" buttons open their pop-up (parent = the selected group); others post back.
function selectedParent() {
    var ids = ['hdnSelectedCompany', 'hdnSelectedSP', 'hdnSelTeamID'];
    for (var i = 0; i < ids.length; i++) { var e = document.querySelector('[id$=' + ids[i] + ']'); if (e && e.value) return e.value; }
    return selectedGuid || '';
}
function onClientButtonClicking(sender, args) {
    var item = args && args.get_item ? args.get_item() : null;
    var value = item && item.get_value ? item.get_value() : null, p = encodeURIComponent(selectedParent()), url = null;
    switch (value) {
        case 'ADD_TEAM': url = 'popCreateTeam.aspx?parent=' + p; break;
        case 'ADD_COMPANY': url = 'popCreateCompany.aspx?parent=' + p; break;
        case 'ADD_SP': url = 'popCreateSP.aspx?parent=' + p; break;
        case 'ADD_USER': case 'USER': case 'COMPANYMNGR': case 'SPMNGR': case 'SERVERMNGR':
            url = 'popCreateUser.aspx?parent=' + p + '&type=' + (value == 'ADD_USER' ? 'USER' : value); break;
        case 'ADD_USER_2_TEAM': url = 'popAddUser2Team.aspx?teamid=' + p; break;
        case 'ADD_POST_SCAN_ACTION': url = /ApplicationDetails/i.test(location.pathname) ? 'popCreateEngineServers.aspx' : 'popCreatePostScanAction.aspx'; break;
        case 'ADD_PRESET': url = 'popCreatePreset.aspx'; break;
        case 'IMPORT_PRESET': url = 'popImportQueries.aspx?type=Preset'; break;
    }
    if (url) { popupGrid = sender && gridOf(document.getElementById(sender.get_id().replace(/\$/g, '_'))); openPopup(url, 'pop'); args.set_cancel(true); }
}

// Pop-up windows: plain browser windows here; a pop-up closes itself through its opener or parent.
function openPopup(url, name) { return window.open(url, name || '_blank', 'width=720,height=560,resizable=yes,scrollbars=yes'); }
function openEditWindow(evt, id) { popupGrid = evt && gridOf(evt.target || evt.srcElement); if (evt && evt.preventDefault) evt.preventDefault(); openPopup('popCreateEngineServers.aspx?id=' + id, 'edit'); return false; }
function openDuplicateWindow(evt, id) { popupGrid = evt && gridOf(evt.target || evt.srcElement); openPopup('popCreatePreset.aspx?id=' + id, 'duplicate'); return false; }
function openReport(type, scanId, projectId, projectName, extra) {
    if (type == 'VIEWER') openPopup('ViewerMain.aspx?scanId=' + scanId + '&ProjectID=' + projectId + '&ProjectName=' + encodeURIComponent(projectName) + '&IsAllowedToIgnorePath=' + extra, 'viewer');
    else openPopup('GenerateScanReport.aspx?type=' + type + '&scanId=' + scanId + '&ProjectName=' + encodeURIComponent(projectName), 'report');
}
function openSummery(scanId, projectName, projectId) { openPopup('ViewerMain.aspx?scanId=' + scanId + '&ProjectID=' + projectId + '&ProjectName=' + encodeURIComponent(projectName), 'summary'); }
function LicenseNotAvailWin(msg) { openInfo(msg, null); }
function closeSelf(arg) {
    returnId = arg;
    try { if (window.opener && window.opener.RefreshGrid) window.opener.RefreshGrid(); } catch (e) { }
    if (window.opener) window.close(); else if (parent && parent != window && parent.CloseLastWindow) parent.CloseLastWindow();
}
function Close(arg) { closeSelf(arg); }
function CloseWin(arg) { closeSelf(arg); }
function CloseLastWindow() { }
function Cancel() { closeSelf(false); return false; }
function Return2Caller(arg) { closeSelf(arg); }
// A grid keeps its rows across a postback: refreshing asks the grid the pop-up was opened from (else the page's first grid) to rebind.
var popupGrid = null;
function gridOf(el) { for (; el; el = el.parentNode) { var sel = el.id && document.getElementById(el.id + '_sel'); if (sel && sel.parentNode == el) return sel.name; } return null; }
function RefreshGrid() { if (popupGrid) __doPostBack(popupGrid, 'RebindGrid'); else if (window.RadGrid_first) RadGrid_first.get_masterTableView().rebind(); else if (document.forms[0]) document.forms[0].submit(); }

// Login page (login.aspx): option 0 = current Windows user, 1 = name and password.
function switchLogin(withCredentials) {
    var off = withCredentials ? false : true;
    var u = document.getElementById('txtUserName'), p = document.getElementById('txtPassword');
    if (u) u.disabled = off;
    if (p) p.disabled = off;
}
function toggleOptions() { var r = document.getElementById('trremember'); if (r) r.style.display = r.style.display == 'none' ? '' : 'none'; }
function requiredField(source, args) { args.IsValid = args.Value != null && args.Value.replace(/\s/g, '') != ''; }

// Create user (popCreateUser.aspx): 0 = application user, 1 = domain user; the hidden fields' validators are turned off.
function switchUserType(domain) {
    var show = function (id, on) { var e = document.getElementById(id); if (e) e.style.display = on ? '' : 'none'; };
    var check = function (id, on) { var v = document.getElementById(id); if (v) v._enabled = on; };
    show('trDomUser', domain == 1); show('trPwd', domain != 1); show('trPwd1', domain != 1);
    check('rqfDomainUser', domain == 1); check('rqfPassword', domain != 1); check('rqfPwdConfirm', domain != 1); check('cmpPwd', domain != 1);
}
window.addEventListener('load', function () { var d = document.getElementById('rblUserType_1'); if (d) switchUserType(d.checked ? 1 : 0); });

// Organisation tree (OrganizationManagement.aspx): remembers the selected node type for the tool bar.
function setToolBar(type) { selectedGuid = type; }

// Results viewer (ViewerGrid.aspx, CompareViewerGrid.aspx): selecting a row shows its path in the path frame.
function selectResult(r) {
    try { var f = parent.frames['pathFrame']; if (f) f.location.href = 'ViewerPath.aspx?scanId=' + r.ScanID + '&pathId=' + r.PathID; } catch (e) { }
}
function updateFalsePositives(list) {
    for (var i = 0; list && i < list.length; i++) {
        var doc = document; try { if (parent.frames['treeFrame']) doc = parent.frames['treeFrame'].document; } catch (e) { }
        var s = doc.getElementById('q' + list[i].QueryID); if (s) s.setAttribute('data-fp', list[i].CountFP);
    }
}
function updateStates(id) { var h = document.getElementById('hdnQueryType'); if (h) h.value = id; }

// Path pane (ViewerPath.aspx): highlights the clicked node.
function nodeSelected(el, domId) {
    var all = document.getElementsByClassName('Bubble');
    for (var i = 0; i < all.length; i++) all[i].style.fontWeight = '';
    if (el && el.style) el.style.fontWeight = 'bold';
}

// Report generation (GenerateScanReport.aspx): polls by posting the refresh button.
function checkScanStatus() { var b = document.getElementById('btnRefresh'); if (b) b.click(); }

// Server settings (ServerManagement.aspx).
function useDefaultCredentials(chk) {
    ['txtUserName', 'txtPwd'].forEach(function (id) { var e = document.getElementById(id); if (e) e.disabled = chk.checked; });
}
function changePort() {
    var d = document.getElementById('ddlEncrType'), p = document.getElementById('numPort');
    if (d && p && d.value) p.value = d.value == 'SSL' ? '465' : '25';
}

// Page start-up hooks.
function initPage() { }
function initForm() { }
function enableForm(on) {
    var p = document.getElementById('pnlWrapper'); if (!p) return;
    var els = p.getElementsByTagName('input'); for (var i = 0; i < els.length; i++) els[i].disabled = !on;
}
